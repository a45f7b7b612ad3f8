/*
 * Loads the shareReward XML and indexes each Vo_ShareReward by its consecutiveDays value, so
 * getShareReward can look one up by day count. instance stays null until creatInstance runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class Factory_ShareReward : Factory_Base
{
	private static Factory_Base s_Instance;
	private Hashtable hashTable;
	private List<Vo_ShareReward> list;
	public Factory_ShareReward ()
	{
		
	}
	
	public static Factory_ShareReward instance
	{
		get{
			return ((Factory_ShareReward)s_Instance);
		}
	}
	
	public static void creatInstance( AssetBundleRes assetBundle)
	{
		s_Instance = new Factory_ShareReward ();
		s_Instance.Init (assetBundle);
	}
	
	public override void Init( AssetBundleRes assetBundle)
	{
		if (hashTable == null) {
			hashTable = new Hashtable();
		}
		
		string vStr = DevTools.readFileXml (assetBundle, "shareReward");
		
		list = (List<Vo_ShareReward>)DevTools.Deserialize (vStr, typeof(List<Vo_ShareReward>));

		foreach(Vo_ShareReward vo in list)
		{
			// A repeated day count makes Hashtable.Add throw and stops indexing the rest.
			hashTable.Add (vo.consecutiveDays, vo);
		}
	}
	
	public Vo_ShareReward getShareReward(int consecutiveDays)
	{
		// A day count with no entry, or a call before Init, returns null.
		if(hashTable != null && hashTable.ContainsKey(consecutiveDays))
		{
			return (Vo_ShareReward)hashTable[consecutiveDays];
		}
		return null;
	}
}
