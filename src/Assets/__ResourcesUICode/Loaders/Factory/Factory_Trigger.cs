/*
 * Loads a single Vo_Trigger object from the "trigger" XML, and getVoTrigger returns it.
 * creatInstance replaces the singleton with a newly loaded one, and before any load the stored
 * object is null.
 */
using UnityEngine;

public class Factory_Trigger : Factory_Base
{
	static private Factory_Base s_Instance;
	private Vo_Trigger vo;
	public Factory_Trigger()
	{
	}
	
	public static Factory_Trigger instance
	{
		get { 
			return ((Factory_Trigger)s_Instance);
		}
	}
	
	public static void creatInstance (AssetBundleRes assetBundle)
	{
		s_Instance = new Factory_Trigger ();
		s_Instance. Init (assetBundle);
	}

	public override void Init (AssetBundleRes assetBundle)
	{
		string data = DevTools.readFileXml(assetBundle,"trigger");
		vo = (Vo_Trigger)DevTools.Deserialize(data, typeof(Vo_Trigger));
	}

	public Vo_Trigger getVoTrigger()
	{
		if(vo!=null)
		{
			return vo;
		}
		return null;
	}
}
