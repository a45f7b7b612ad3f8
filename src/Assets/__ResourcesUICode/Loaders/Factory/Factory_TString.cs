/*
 * Loads key/value text pairs from the "tString" XML into a Hashtable mapping tKey to tValue. Only
 * the table is kept afterwards, not the list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Factory_TString :Factory_Base {
	static private Factory_Base s_Instance;
	private Hashtable hashTable;
	public Factory_TString(){}
	public static Factory_TString instance
	{
		get { return (Factory_TString)s_Instance;}
	}
	public static void creatInstance(AssetBundleRes assetBundle)
	{
		s_Instance = new Factory_TString();
		s_Instance.Init(assetBundle);
	}
	public override void Init (AssetBundleRes assetBundle)
	{
		if (hashTable == null) {
			hashTable = new Hashtable ();
		}
		string data = DevTools.readFileXml(assetBundle,"tString");
		List<Vo_TString> list = (List<Vo_TString>)DevTools.Deserialize(data, typeof(List<Vo_TString>));
		// A repeated tKey makes Hashtable.Add throw.
		foreach(Vo_TString vo in list){
			hashTable.Add(vo.tKey,vo.tValue);
		}
	}
	/// <summary>
	/// The null check on the table lets calls made before Init return null instead of throwing.
	/// Unknown keys also return null.
	/// </summary>
	public string getTString(string key)
	{
		if (hashTable != null && hashTable.ContainsKey(key)) {
			return (string)hashTable[key];
		}
		return null;
	}


}
