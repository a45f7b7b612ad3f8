/*
 * Reads the "startGameProps" XML into a list of Vo_StartGameProps and a Hashtable keyed by itemId.
 * creatInstance constructs and loads the singleton that instance returns.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Factory_StartGameProps :Factory_Base {
	static private Factory_Base s_Instance;
	private List<Vo_StartGameProps> list;
	private Hashtable hashTable;
	public Factory_StartGameProps(){}
	public static Factory_StartGameProps instance
	{
		get { return (Factory_StartGameProps)s_Instance;}
	}

	public static void creatInstance(AssetBundleRes assetBundle)
	{
		s_Instance = new Factory_StartGameProps();
		s_Instance.Init(assetBundle);

	}

	private void initContainer ()
	{
		if (list == null) {
			list = new List<Vo_StartGameProps> ();
		}
		if (hashTable == null) {
			hashTable = new Hashtable ();
		}
	}

	/// <summary>
	/// The parameterless Init does nothing here.
	/// </summary>
	protected override void Init ()
	{
	}

	public override void Init (AssetBundleRes assetBundle)
	{
		initContainer ();
		string data = DevTools.readFileXml(assetBundle,"startGameProps");
		list = (List<Vo_StartGameProps>)DevTools.Deserialize(data, typeof(List<Vo_StartGameProps>));
		// Every itemId in the file must be distinct, since the entries go into the table with
		// Hashtable.Add.
		foreach(Vo_StartGameProps vo in list){
			hashTable.Add(vo.itemId,vo);
		}
	}

	/// <summary>
	/// Returns the stored list itself, so changes made by one caller are seen by every other
	/// caller.
	/// </summary>
	public List<Vo_StartGameProps> getList()
	{
		return list;
	}
	/// <summary>
	/// An unknown itemId yields null.
	/// </summary>
	public Vo_StartGameProps getVo(string itemId)
	{
		if (hashTable.ContainsKey (itemId)) {
			return hashTable[itemId] as Vo_StartGameProps;
		}
		return null;
	}
	
}
