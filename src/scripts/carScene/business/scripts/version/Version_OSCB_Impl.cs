/*
 * Passes each version result from getVer straight to the getVerDone delegate; Start assigns
 * instance.
 */
using UnityEngine;

public class Version_OSCB_Impl : Version_OSCB
{	
	
	public getVersionDone getVerDone;
	public delegate void getVersionDone(Vo_Version vo);
	
	public static Version_OSCB_Impl instance =null;
	
	void Start()
	{
		instance = this;
	}
	
	public override void getVer(Vo_Version vo)
    {
		getVerDone(vo);
    }
}
