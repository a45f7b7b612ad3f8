/*
 * Reads turntable entries from the "turnTableP" XML and indexes each by its awards field.
 * getTurnTable therefore looks an entry up by that value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Factory_TurnTableP :Factory_Base {
	static private Factory_Base s_Instance;
	private List<Vo_TurnTableP> turnTablePs;
	private Hashtable hashTable;
	public Factory_TurnTableP()
	{
	}
	public static Factory_TurnTableP instance
	{
		get { return ((Factory_TurnTableP)s_Instance);}
	}
	public static void creatInstance(AssetBundleRes assetBundle)
	{
		s_Instance = new Factory_TurnTableP();
		s_Instance.Init(assetBundle);
	}
	
	public override void Init (AssetBundleRes assetBundle)
	{
		if (turnTablePs == null) {
			turnTablePs = new List<Vo_TurnTableP>();
		}
		turnTablePs.Clear ();
		if (hashTable == null) {
			hashTable = new Hashtable ();
		}
		string data = DevTools.readFileXml(assetBundle,"turnTableP");
		turnTablePs = (List<Vo_TurnTableP>)DevTools.Deserialize(data, typeof(List<Vo_TurnTableP>));
		// awards values must be unique, as Hashtable.Add rejects a repeated key.
		foreach (Vo_TurnTableP vo in turnTablePs){
			hashTable.Add(vo.awards,vo);
		}
	}

	public List<Vo_TurnTableP> getTurnTables()
	{
		return turnTablePs;
	}
	
	/// <summary>
	/// Only the argument is trimmed; stored keys are used as read. So " a " finds an entry stored
	/// as "a" but not one stored as " a ".
	/// </summary>
	public Vo_TurnTableP getTurnTable(string turnTableId)
	{
		if (hashTable.ContainsKey (turnTableId.Trim())) {
			return (Vo_TurnTableP)hashTable[turnTableId.Trim()];
		}
		return null;
	}
}
