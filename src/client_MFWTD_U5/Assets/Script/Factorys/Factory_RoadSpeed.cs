/*
 * Loads the roadSpeed XML into Vo_RoadSpeed entries and indexes each nested Vo_RoadSpeedItem under
 * a stageId_roadNum key for getRoadSpeedItem. creatInstance must run before instance is used.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class Factory_RoadSpeed:Factory_Base
{
	private static Factory_Base s_Instance;
	private List<Vo_RoadSpeed> list;
	private Hashtable hashTable;
	public Factory_RoadSpeed ()
	{

	}

	public static Factory_RoadSpeed instance
	{
		get{
			return ((Factory_RoadSpeed)s_Instance);
		}
	}

	public static void creatInstance( AssetBundleRes assetBundle)
	{
		s_Instance = new Factory_RoadSpeed ();
		s_Instance.Init (assetBundle);
	}

	public override void Init( AssetBundleRes assetBundle)
	{
		if (list == null) {
			list = new List<Vo_RoadSpeed>();
		}


		if (hashTable == null) {
			hashTable = new Hashtable();
		}

		string xmlContentStr = DevTools.readFileXml (assetBundle, "roadSpeed");
		
		// The deserialized list replaces the empty one created above.
		list = (List<Vo_RoadSpeed>)DevTools.Deserialize (xmlContentStr, typeof(List<Vo_RoadSpeed>));

		foreach (Vo_RoadSpeed vo in list) {
			if (vo.rsList != null && vo.rsList.Count > 0) {
				foreach(Vo_RoadSpeedItem itemVo in vo.rsList)
				{	
					// Items with an empty stage id or roadNum text are left out; a repeated key
					// makes Hashtable.Add throw.
					string key = getKey(vo.stageId, itemVo.roadNum.ToString());
					if(key != null)
					{
						hashTable.Add(key, itemVo);
					}
				}
			}
		}
	}


	public Vo_RoadSpeedItem getRoadSpeedItem(string stageId, string roadNum)
	{
		string key = getKey(stageId, roadNum);
		if (key != null && hashTable.ContainsKey (key)) {
			return (Vo_RoadSpeedItem)hashTable[key];
		}
		return null;
	}

	/// <summary>
	/// Example: stage 2 and road number 5 give the key 2_5. Null or empty parts give null, and a
	/// lookup with a null key returns null.
	/// </summary>
	private string getKey(string stageId, string roadNum)
	{
		if(stageId != null && stageId.Length > 0 && roadNum != null && roadNum.Length > 0)
		{
			return string.Format("{0}_{1}", stageId, roadNum);
		}
		return null;
	}
}
