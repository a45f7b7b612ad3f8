/*
 * Loads novice trigger definitions and indexes them by id for getNoviceTrigger, while
 * getNoviceTriggers returns the whole list. shengCheng and newVo build entries in code rather than
 * reading them from the asset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJson;

public class Factory_NoviceTrigger : Factory_Base {
	private static Factory_Base s_Instance;
	private List<Vo_NoviceTrigger> list;
	private Hashtable hashTable;
	
	public Factory_NoviceTrigger () {}
	public static Factory_NoviceTrigger instance {
		get {return (Factory_NoviceTrigger)s_Instance;}
	}
	public static void creatInstance(AssetBundleRes assetBundle) {
		s_Instance = new Factory_NoviceTrigger ();
		s_Instance.Init (assetBundle);
	}
	public override void Init(AssetBundleRes assetBundle) {
		if (list == null)    list = new List<Vo_NoviceTrigger> ();
		if (hashTable == null)	hashTable = new Hashtable ();
		string content = DevTools.readFileXml(assetBundle, "noviceTrigger");
		
		list = (List<Vo_NoviceTrigger>)DevTools.Deserialize (content, typeof(List<Vo_NoviceTrigger>));
		foreach (var v in list) {
			// A duplicate or null id makes Hashtable.Add throw and stops Init partway through the
			// list.
			hashTable.Add(v.id,v);
		}
		
	}
	public Vo_NoviceTrigger getNoviceTrigger(string id) {
		if (hashTable.ContainsKey (id))
			return (Vo_NoviceTrigger)hashTable [id];
		return null;
	}
	public List<Vo_NoviceTrigger> getNoviceTriggers(){
		return list;
	}
	
	/// <summary>
	/// Appends four fixed triggers, NT_1 to NT_4, to list only. They are not put in hashTable, so
	/// getNoviceTrigger does not find them, and list must already exist.
	/// </summary>
	private void shengCheng(){
		list.Add (newVo ("NT_1","客户端使用第三个道具"));
		list.Add (newVo ("NT_2","客户端获得第一枚金币"));
		list.Add (newVo ("NT_3","客户端使用加速道具"));
		list.Add (newVo ("NT_4","客户端点击充值界面某按钮"));
	}
	private Vo_NoviceTrigger newVo(string id ,string des){
		// Every built trigger gets X=8, Y=8 and Z=1 regardless of its id.
		return new Vo_NoviceTrigger (){id=id,des=des,X=8f,Y=8f,Z=1f};
	}
}
