/*
 * Loads the social reward table from the "socialRewards" XML into a list and indexes each entry by
 * its type and platform joined as "type_platform". creatInstance must run before instance is used,
 * since the getter only casts the stored singleton.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Factory_SocialRewards : Factory_Base
{
	static private Factory_Base s_Instance;
	private List<Vo_SocialRewards> list;
	private Hashtable hashTable;
	public Factory_SocialRewards()
	{
	}

	public static Factory_SocialRewards instance
	{
		get { 
			return ((Factory_SocialRewards)s_Instance);
		}
	}

	/// <summary>
	/// Replaces any earlier singleton with a freshly loaded one.
	/// </summary>
	public static void creatInstance (AssetBundleRes assetBundle)
	{
		s_Instance = new Factory_SocialRewards ();
		s_Instance. Init (assetBundle);
	}

	public override void Init (AssetBundleRes assetBundle)
	{
		if (list == null)
		{
			list = new List<Vo_SocialRewards>();
		}
		if (hashTable == null) {
			hashTable = new Hashtable();
		}
		string data = DevTools.readFileXml (assetBundle, "socialRewards");
		list = (List<Vo_SocialRewards>)DevTools.Deserialize (data, typeof(List<Vo_SocialRewards>));
		// Each type/platform pair must be unique, because Hashtable.Add throws ArgumentException
		// on a repeated key.
		foreach(Vo_SocialRewards item in list)
		{
			string key=getKey(item.type,item.platform);
			hashTable.Add(key,item);
		}
	}

	public List<Vo_SocialRewards> getSocialRewards()
	{
		if(list!=null)
		{
			return list;
		}
		return list;
	}

	public Vo_SocialRewards getSocialReward(string type,string platform)
	{
		string key=getKey (type,platform);
		if (hashTable.ContainsKey(key)) {
			return (Vo_SocialRewards)hashTable[key];
		}
		return null;
			
	}

	/// <summary>
	/// For type "share" and platform "ios" the key is "share_ios". Parts that contain underscores
	/// can produce the same key from different pairs.
	/// </summary>
	public string getKey(string type,string platform)
	{
		return string.Format(("{0}_{1}"),type,platform);
	}




}
