/*
 * Loads the lottery table from the asset bundle once, through creatInstance, and serves it either
 * as a list or by id. Init fills the list and a Hashtable keyed on id, and both getters read only
 * those two fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJson;

public class Factory_Lottery : Factory_Base {
	private static Factory_Base s_Instance;
	private List<Vo_Lottery> lotterys;
	private Hashtable hashTable;

	public Factory_Lottery () {}
	public static Factory_Lottery instance {
		get {return (Factory_Lottery)s_Instance;}
	}
	/// <summary>
	/// Replaces any earlier instance; until this runs, instance returns null.
	/// </summary>
	public static void creatInstance(AssetBundleRes assetBundle) {
		s_Instance = new Factory_Lottery ();
		s_Instance.Init (assetBundle);
	}
	public override void Init (AssetBundleRes assetBundle) {
		if (lotterys == null)    lotterys = new List<Vo_Lottery> ();
		if (hashTable == null)	hashTable = new Hashtable ();
		
		string content = DevTools.readFileXml(assetBundle, "lotterys");
		lotterys = (List<Vo_Lottery>)DevTools.Deserialize (content, typeof(List<Vo_Lottery>));
		
		foreach (var v in lotterys) {
			// Hashtable.Add throws on a repeated or null id, so every lottery id in the table must
			// be distinct and present.
			hashTable.Add(v.id,v);
		}
	}

	public List<Vo_Lottery> getLotterys(){
		if (lotterys != null)
			return lotterys;
		return lotterys;
	}
	public Vo_Lottery getLottery(string id) {
		if (hashTable.ContainsKey (id))
			return (Vo_Lottery)hashTable [id];
		return null;
	}
}
