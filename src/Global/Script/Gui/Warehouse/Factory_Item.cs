/*
 * Loads the item table from the "items" asset and indexes each item by id. getItem answers by key,
 * and getItems returns the full list in the order it was deserialized.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJson;

public class Factory_Item : Factory_Base {
	private static Factory_Base s_Instance;
	private List<Vo_Item> items_all = null;

	private Hashtable hashTable;

	public Factory_Item () {}
	public static Factory_Item instance {
		get {return (Factory_Item)s_Instance;}
	}
	public static void creatInstance(AssetBundleRes assetBundle) {
		s_Instance = new Factory_Item ();
		// Init is called through the Factory_Base reference, which dispatches to the override
		// below; before this runs, instance is null.
		s_Instance.Init (assetBundle);
	}
	private void initContainer() {
		if (items_all == null)    items_all = new List<Vo_Item> ();
		if (hashTable == null)	hashTable = new Hashtable ();
	}
	protected override void Init () {
	}
	public override void Init (AssetBundleRes assetBundle) {
		initContainer ();
		string content = DevTools.readFileXml(assetBundle, "items");
		items_all = (List<Vo_Item>)DevTools.Deserialize (content, typeof(List<Vo_Item>));
		
		foreach (var vo_item in items_all) {
			// Each id must be unique and non-null, since Hashtable.Add throws otherwise.
			hashTable.Add(vo_item.id,vo_item);
		}
	}
	public List<Vo_Item> getItems(){
		return items_all;
	}
	/// <summary>
	/// Ids match exactly, with no trimming, and an unknown id returns null.
	/// </summary>
	public Vo_Item getItem(string itemId) {
		if (hashTable.ContainsKey (itemId))
			return (Vo_Item)hashTable [itemId];
		return null;
	}
}
