/*
 * Reads the reward list from the "firstChargeReward" asset when creatInstance runs. getCRs returns
 * that list as it is, with no lookup by key.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJson;

public class Factory_FirstChargeReward : Factory_Base {
	private static Factory_Base s_Instance;
	private List<Vo_Reward> list;
	private Hashtable hashTable;
	
	public Factory_FirstChargeReward () {}
	public static Factory_FirstChargeReward instance {
		get {return (Factory_FirstChargeReward)s_Instance;}
	}
	public static void creatInstance(AssetBundleRes assetBundle) {
		s_Instance = new Factory_FirstChargeReward ();
		s_Instance.Init (assetBundle);
	}
	private void initContainer() {
		if (list == null)    list = new List<Vo_Reward> ();
		if (hashTable == null)	hashTable = new Hashtable ();
	}
	/// <summary>
	/// Left empty; loading happens only in the overload that takes the asset bundle.
	/// </summary>
	protected override void Init () {
	}
	public override void Init (AssetBundleRes assetBundle) {
		initContainer ();
		string content = DevTools.readFileXml(assetBundle, "firstChargeReward");
		// The deserialized list replaces the one initContainer created, so getCRs returns whatever
		// DevTools.Deserialize produced.
		list = (List<Vo_Reward>)DevTools.Deserialize (content, typeof(List<Vo_Reward>));
	}
	public List<Vo_Reward> getCRs() {
		return list;
	}
}
