/*
 * Loads road item ids from the "roadItems" XML and stores each in a Hashtable with the id as both
 * key and value, so lookups amount to a membership test.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Factory_Test :Factory_Base {
	static private Factory_Base s_Instance;
	private List<string> list;
	private Hashtable hashTable;
	public Factory_Test()
	{
	}
	/// <summary>
	/// The getter creates the instance on first use but does not load it. Init must have run before
	/// getRoadItem or isRoadItem read hashTable.
	/// </summary>
	public static Factory_Test instance
	{
		get {
			if(s_Instance == null)
			{
				s_Instance = new Factory_Test();
			}
			return ((Factory_Test)s_Instance);
		}
	}
	
	protected override void  Init ()
	{
		if (list == null) {
			list = new List<string>();
		}
		if (hashTable == null) {
			hashTable = new Hashtable ();
		}
		string data = DevTools.readFileXml("roadItems");
		list = (List<string>)DevTools.Deserialize(data, typeof(List<string>));
		foreach (string str in list){
			hashTable.Add(str, str);
		}
	}
	
	/// <summary>
	/// Returns the id itself when it is present, otherwise null.
	/// </summary>
	public string getRoadItem(string itemId)
	{
		if(hashTable.ContainsKey(itemId))
		{
			return (string)hashTable[itemId];
		}
		return null;
	}
	
	
	private void generateTest()
	{
		list.Add("D_1");
		list.Add("D_2");
		list.Add("D_3");
	}
	
	public bool isRoadItem(string itemId)
	{
		return hashTable.ContainsKey(itemId);
	}
}
