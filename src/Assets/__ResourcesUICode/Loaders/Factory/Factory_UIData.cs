/*
 * Holds one Vo_UIData whose role, vehicle and goddess maxima start at zero. Init ignores the
 * bundle and only creates vo when it is missing, and Factory_Vehicles adds its totals into the
 * vehicle fields.
 */
using UnityEngine;
public class Factory_UIData :Factory_Base {
	static private Factory_Base s_Instance;
	public Vo_UIData vo;
	public Factory_UIData(){}
	public static Factory_UIData instance
	{
		get { return (Factory_UIData)s_Instance;}
	}
	public static void creatInstance(AssetBundleRes assetBundle)
	{
		s_Instance = new Factory_UIData();
		s_Instance.Init(assetBundle);
	}
	public override void Init (AssetBundleRes assetBundle)
	{
		// A second Init keeps the existing vo and its accumulated values.
		if(vo==null)
		{
			vo = new Vo_UIData();
			vo.role_forceMax=0;
			vo.role_goldBonusMax=0;
			vo.role_propsBonusMax=0;
			
			vo.vehicle_forceMax=0;
			vo.vehicle_goldBonusMax=0;
			vo.vehicle_propsBonusMax=0;
			
			vo.goddess_forceMax=0;
			vo.goddess_goldBonusMax=0;
			vo.goddess_propsBonusMax=0;
		}
	}
}
