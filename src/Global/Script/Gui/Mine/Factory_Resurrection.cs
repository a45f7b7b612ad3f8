/*
 * Loads the resurrection table and indexes it by each entry's times value. getResurrection(n) then
 * returns the entry whose times equals n, and getResurrections returns the whole list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJson;

public class Factory_Resurrection : Factory_Base {
	private static Factory_Base s_Instance;
	private List<Vo_Resurrection> resurrections;
	private Hashtable hashTable;
	
	public Factory_Resurrection () {}
	public static Factory_Resurrection instance {
		get {return (Factory_Resurrection)s_Instance;}
	}
	public static void creatInstance(AssetBundleRes assetBundle) {
		s_Instance = new Factory_Resurrection ();
		s_Instance.Init (assetBundle);
	}
	public override void Init (AssetBundleRes assetBundle) {
		if (resurrections == null)    resurrections = new List<Vo_Resurrection> ();
		if (hashTable == null)	hashTable = new Hashtable ();
		
		string content = DevTools.readFileXml(assetBundle, "resurrection");
		resurrections = (List<Vo_Resurrection>)DevTools.Deserialize (content, typeof(List<Vo_Resurrection>));
		
		foreach (var v in resurrections) {
			// Keys are boxed ints, which Hashtable compares by value, so getResurrection(3) finds
			// the entry whose times is 3; two entries with the same times make Add throw.
			hashTable.Add(v.times,v);
		}
	}

	public List<Vo_Resurrection> getResurrections(){
		if (resurrections != null)
			return resurrections;
		return resurrections;
	}
	/// <summary>
	/// Returns null when no entry has this times value.
	/// </summary>
	public Vo_Resurrection getResurrection(int times) {
		if (hashTable.ContainsKey (times))
			return (Vo_Resurrection)hashTable [times];
		return null;
	}
}
