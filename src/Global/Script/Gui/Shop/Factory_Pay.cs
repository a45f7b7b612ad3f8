/*
 * Loads the pay table and files each entry in three places: a Hashtable keyed on id, one list per
 * pay type 0 to 2, and one list per bought item DJ_12, DJ_13 or DJ_15. init must run before the
 * loop so those lists exist. Entries whose type or item matches no list are kept only in pays and
 * the Hashtable. Lookups go by id through the Hashtable or by waresIndex through a linear scan.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJson;

public class Factory_Pay : Factory_Base {
	private static Factory_Base s_Instance;
	private List<Vo_Pay> pays;
	private Hashtable hashTable;
	
	private List<Vo_Pay> list_pt0;
	private List<Vo_Pay> list_pt1;
	private List<Vo_Pay> list_pt2;

	private List<Vo_Pay> list_buyItemDj_12;
	private List<Vo_Pay> list_buyItemDj_13;
	private List<Vo_Pay> list_buyItemDj_15;
	private List<Vo_Pay> list_buyItemOther;
	
	
	public Factory_Pay () {}
	public static Factory_Pay instance {
		get {return (Factory_Pay)s_Instance;}
	}
	public static void creatInstance(AssetBundleRes assetBundle) {
		s_Instance = new Factory_Pay ();
		s_Instance.Init (assetBundle);
	}
	public override void Init(AssetBundleRes assetBundle) {
		init ();
		
		string content = DevTools.readFileXml(assetBundle, "pays");
		pays = (List<Vo_Pay>)DevTools.Deserialize (content, typeof(List<Vo_Pay>));
		
		foreach (var v in pays) {
			hashTable.Add (v.id, v);
			
			// getListByPT and getListByItemId return the same list object on each call, so the
			// null check and the Add act on one list. For example, an entry with payTpye 1 and
			// buyItemId "DJ_13" lands in list_pt1 and list_buyItemDj_13.
			if (getListByPT (v.payTpye) != null)
				getListByPT (v.payTpye).Add (v);
			if (getListByItemId (v.buyItemId) != null)
				getListByItemId (v.buyItemId).Add (v);
		}
	}

	private void init(){
		if (pays == null)    pays = new List<Vo_Pay> ();
		if (hashTable == null)	hashTable = new Hashtable ();
		
		if (list_pt0 == null)    list_pt0 = new List<Vo_Pay> ();
		if (list_pt1 == null)    list_pt1 = new List<Vo_Pay> ();
		if (list_pt2 == null)    list_pt2 = new List<Vo_Pay> ();
		
		if (list_buyItemDj_12 == null)    list_buyItemDj_12 = new List<Vo_Pay> ();
		if (list_buyItemDj_13 == null)    list_buyItemDj_13 = new List<Vo_Pay> ();
		if (list_buyItemDj_15 == null)    list_buyItemDj_15 = new List<Vo_Pay> ();
		if (list_buyItemOther == null)    list_buyItemOther = new List<Vo_Pay> ();
	}
	public List<Vo_Pay> getList() {
		return pays;
	}
	/// <summary>
	/// Returns the live list, so a caller that changes it changes what later calls see; any type
	/// other than 0, 1 or 2 gives null.
	/// </summary>
	public List<Vo_Pay> getListByPT(int payType) {
		switch (payType) {
		case 0:
			return list_pt0;
		case 1:
			return list_pt1;
		case 2:
			return list_pt2;
		default:
			return null;
		}
	}
	/// <summary>
	/// Matches exactly and case-sensitively; any other id, including null, gives null.
	/// </summary>
	public List<Vo_Pay> getListByItemId(string itemId) {
		switch (itemId) {
			
		case "DJ_12":
			return list_buyItemDj_12;
		case "DJ_13":
			return list_buyItemDj_13;
		case "DJ_15":
			return list_buyItemDj_15;
			
		default:
			return null;
		}
	}
	public Vo_Pay getPay(string id) {
		if (hashTable.ContainsKey (id))
			return (Vo_Pay)hashTable [id];
		return null;
	}
	/// <summary>
	/// Returns the first entry in table order with this waresIndex, or null if none matches.
	/// </summary>
	public Vo_Pay getPay(int waresIndex){
		for(int i=0;i<pays.Count;i++){
			if(pays[i].waresIndex==waresIndex){
				return pays[i];
			}
		}
		return null;
	}
}
