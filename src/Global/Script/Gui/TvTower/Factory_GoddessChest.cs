/*
 * Loads goddess chest entries from the "goddessChest" asset into a list and a Hashtable keyed on
 * id. getGCs returns the list, and getGC looks one up by id, giving null when it is absent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJson;

public class Factory_GoddessChest : Factory_Base {
	private static Factory_Base s_Instance;
	private List<Vo_GoddessChest> gcList;
	private Hashtable hashTable;

	public Factory_GoddessChest () {}
	public static Factory_GoddessChest instance {
		get {return (Factory_GoddessChest)s_Instance;}
	}
	public static void creatInstance(AssetBundleRes assetBundle) {
		s_Instance = new Factory_GoddessChest ();
		s_Instance.Init (assetBundle);
	}
	private void initContainer() {
		if (gcList == null)    gcList = new List<Vo_GoddessChest> ();
		if (hashTable == null)	hashTable = new Hashtable ();
	}
	/// <summary>
	/// Empty; loading happens only through the overload that takes the asset bundle.
	/// </summary>
	protected override void Init () {
	}
	public override void Init (AssetBundleRes assetBundle) {
		initContainer ();
		string content = DevTools.readFileXml(assetBundle, "goddessChest");
		gcList = (List<Vo_GoddessChest>)DevTools.Deserialize (content, typeof(List<Vo_GoddessChest>));
		foreach (var v in gcList) {
			// A repeated or null id makes Add throw, leaving the later entries unindexed.
			hashTable.Add(v.id,v);
		}
	}

	public List<Vo_GoddessChest> getGCs(){
		return gcList;
	}
	public Vo_GoddessChest getGC(string id) {
		if (hashTable.ContainsKey (id))
			return (Vo_GoddessChest)hashTable [id];
		return null;
	}
}
