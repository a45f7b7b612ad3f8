/*
 * Keeps the "ttReward" XML entries both as a list in file order and as a Hashtable keyed by id,
 * loaded by each creatInstance call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Factory_TTReward : Factory_Base {

	static private Factory_Base s_Instance;
	private List<Vo_TTReward> ttRewards;
	private Hashtable hashTable;
	public Factory_TTReward()
	{
	}
	public static Factory_TTReward instance
	{
		get { return ((Factory_TTReward)s_Instance);}
	}
	public static void creatInstance(AssetBundleRes assetBundle)
	{
		s_Instance = new Factory_TTReward();
		s_Instance.Init(assetBundle);
	}

	public override void Init (AssetBundleRes assetBundle)
	{
		if (ttRewards == null)
		{
			ttRewards = new List<Vo_TTReward>();
		}
		if (hashTable == null) {
			hashTable = new Hashtable();
		}
		string data = DevTools.readFileXml (assetBundle, "ttReward");
		ttRewards = (List<Vo_TTReward>)DevTools.Deserialize (data, typeof(List<Vo_TTReward>));
		// Ids must be unique within the file, because Hashtable.Add throws ArgumentException on a
		// repeat.
		foreach(Vo_TTReward item in ttRewards)
		{
			hashTable.Add(item.id,item);
		}
	}
	public List<Vo_TTReward> getTTRewards()
	{
		if(ttRewards!=null)
		{
			return ttRewards;
		}
		return ttRewards;
	}
	/// <summary>
	/// Needs Init to have run, since it reads hashTable without a null check. Unknown ids return
	/// null.
	/// </summary>
	public Vo_TTReward getTTReward(string id)
	{
		if (hashTable.ContainsKey(id)) {
			return (Vo_TTReward)hashTable[id];
		}
		return null;
			
	}


}
