/*
 * Reads the novice reward list from the "noviceReward" asset when creatInstance runs and returns
 * it unchanged from getNoviceRewards.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJson;

public class Factory_NoviceReward : Factory_Base {
	private static Factory_Base s_Instance;
	private List<Vo_Reward> list;
	
	public Factory_NoviceReward () {}
	public static Factory_NoviceReward instance {
		get {return (Factory_NoviceReward)s_Instance;}
	}
	/// <summary>
	/// instance stays null until this runs; a second call replaces it with a freshly loaded one.
	/// </summary>
	public static void creatInstance(AssetBundleRes assetBundle) {
		s_Instance = new Factory_NoviceReward ();
		s_Instance.Init (assetBundle);
	}
	public override void Init(AssetBundleRes assetBundle) {
		if (list == null)    list = new List<Vo_Reward> ();
		string content = DevTools.readFileXml(assetBundle, "noviceReward");
		list = (List<Vo_Reward>)DevTools.Deserialize (content, typeof(List<Vo_Reward>));
	}
	public List<Vo_Reward> getNoviceRewards() {
		return list;
	}
}
