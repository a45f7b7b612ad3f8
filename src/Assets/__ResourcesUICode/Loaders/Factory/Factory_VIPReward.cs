/*
 * Loads the VIP reward list from the "vipReward" XML as plain Vo_Reward entries with no index.
 * getVIPRewards returns that stored list itself, in file order.
 */
using UnityEngine;
using System.Collections.Generic;
public class Factory_VIPReward : Factory_Base {
	static private Factory_Base s_Instance;
	private List<Vo_Reward> list;
	public Factory_VIPReward(){}
	
	public static Factory_VIPReward instance
	{
		get { return (Factory_VIPReward)s_Instance;}
	}
	public static void creatInstance(AssetBundleRes assetBundle)
	{
		s_Instance = new Factory_VIPReward();
		s_Instance.Init(assetBundle);
		
	}
	
	public override void Init (AssetBundleRes assetBundle)
	{
		if(list==null)
		{
			list=new List<Vo_Reward>();
		}
		string data = DevTools.readFileXml(assetBundle,"vipReward");
		list = (List<Vo_Reward>)DevTools.Deserialize(data, typeof(List<Vo_Reward>));
	}

	public List<Vo_Reward> getVIPRewards()
	{
		return list;
	}

}
