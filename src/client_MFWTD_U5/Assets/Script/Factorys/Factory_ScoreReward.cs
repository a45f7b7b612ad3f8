/*
 * Loads the scoreReward XML into a list of Vo_Reward, which getList returns as the same list
 * object. instance stays null until creatInstance runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

public class Factory_ScoreReward :Factory_Base {

	private static Factory_Base s_Instance;
	private List<Vo_Reward> list;

	public Factory_ScoreReward()
	{

	}

	public static Factory_ScoreReward instance
	{
		get{
			return ((Factory_ScoreReward)s_Instance);
		}
	}
	public static void creatInstance( AssetBundleRes assetBundle)
	{
		s_Instance = new Factory_ScoreReward();
		s_Instance.Init (assetBundle);
 	}

	public override void Init( AssetBundleRes assetBundle)
	{
		if (list == null) 
		{
			list = new List<Vo_Reward>();
		}
		
		string vStr = DevTools.readFileXml (assetBundle, "scoreReward");
		
		// The deserialized list replaces the empty one created above.
		list = (List<Vo_Reward>)DevTools.Deserialize (vStr, typeof(List<Vo_Reward>));
	}

	public List<Vo_Reward> getList()
	{
		return list;
	}
}
