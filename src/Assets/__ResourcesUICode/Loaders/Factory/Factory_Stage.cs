/*
 * Holds the stage table read from the "stages" XML, both as the deserialized list and as a
 * Hashtable keyed by stageId for direct lookup. The singleton is built and loaded by
 * creatInstance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Factory_Stage :Factory_Base {
	static private Factory_Base s_Instance;
	private List<Vo_Stage> stages;
	private Hashtable hashTable;
	public Factory_Stage()
	{
	}
	public static Factory_Stage instance
	{
		get { return ((Factory_Stage)s_Instance);}
	}
	public static void creatInstance(AssetBundleRes assetBundle)
	{
		s_Instance = new Factory_Stage();
		s_Instance.Init(assetBundle);
	}

	public override void Init (AssetBundleRes assetBundle)
	{
		if (stages == null) {
			stages = new List<Vo_Stage>();
		}
		// This empties the previous list object before the field is pointed at the newly
		// deserialized one.
		stages.Clear ();
		if (hashTable == null) {
			hashTable = new Hashtable ();
		}
		string data = DevTools.readFileXml(assetBundle,"stages");
		stages = (List<Vo_Stage>)DevTools.Deserialize(data, typeof(List<Vo_Stage>));
		// Duplicate stageId values make Hashtable.Add throw.
		foreach (Vo_Stage vo in stages){
		   hashTable.Add(vo.stageId,vo);
		}
	}
	public List<Vo_Stage> getStages()
	{
		if(stages!=null)
		{
			return stages;
		}
		return null;
	}
	/// <summary>
	/// Returns null for an unknown id rather than throwing.
	/// </summary>
	public Vo_Stage getStage(string stageId)
	{
		if (hashTable.ContainsKey (stageId)) {
			return (Vo_Stage)hashTable[stageId];
		}
		return null;
	}
}
