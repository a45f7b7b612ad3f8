/*
 * Passes each location result from getLoc straight to the getLocDone delegate; Start stores this
 * object in instance.
 */
using UnityEngine;

public class Location_OSCB_Impl : Location_OSCB
{	
	
	public GetLocation_Done getLocDone;
	public delegate void GetLocation_Done(Vo_Location loc);
	
	
	
	public static Location_OSCB_Impl instance =null;
	
	void Start()
	{
		instance = this;
	}
	
	public override void getLoc(Vo_Location loc)
    {
		getLocDone(loc);
    }
}
