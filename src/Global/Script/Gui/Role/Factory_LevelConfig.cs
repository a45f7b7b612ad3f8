/*
 * Loads per-level configs and indexes them by level. It also adds the highest force, gold bonus
 * and props bonus across all levels onto the role maxima held in Factory_UIData's vo.
 * Factory_UIData must therefore be created before creatInstance is called here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJson;

public class Factory_LevelConfig : Factory_Base {
	private static Factory_Base s_Instance;
	private List<Vo_LevelConfig> levelConfigs;
	private Hashtable hashTable;

	public Factory_LevelConfig () {}
	public static Factory_LevelConfig instance {
		get {return (Factory_LevelConfig)s_Instance;}
	}
	public static void creatInstance(AssetBundleRes assetBundle) {
		s_Instance = new Factory_LevelConfig ();
		s_Instance.Init (assetBundle);
	}
	public override void Init (AssetBundleRes assetBundle) {
		// Touches Factory_UIData.instance up front, so a missing instance throws before any
		// loading is done.
		Factory_UIData.instance.ToString ();
			if (levelConfigs == null)    levelConfigs = new List<Vo_LevelConfig> ();
			if (hashTable == null)	hashTable = new Hashtable ();
			string content = DevTools.readFileXml(assetBundle, "levelConfigs");
			levelConfigs = (List<Vo_LevelConfig>)DevTools.Deserialize (content, typeof(List<Vo_LevelConfig>));
			// The running maxima start at zero, so a column whose values are all negative
			// contributes zero.
			int _force=0;
			float _goldBonus=0.0f;
			float _propsBonus=0.0f;
			foreach (var v in levelConfigs) {
				hashTable.Add(v.level,v);
				if(v.force>_force){
					_force=v.force;
				}
				if(v.goldBonus>_goldBonus){
					_goldBonus=v.goldBonus;
				}
				if(v.propsBonus>_propsBonus){
					_propsBonus=v.propsBonus;
				}
			}
			// The maxima are added, not assigned. With forces 10, 25 and 18, role_forceMax grows
			// by 25 on top of what it already held, and each creatInstance call adds again.
			Factory_UIData.instance.vo.role_forceMax+=_force;
			Factory_UIData.instance.vo.role_goldBonusMax+=_goldBonus;
			Factory_UIData.instance.vo.role_propsBonusMax+=_propsBonus;
	}
	public List<Vo_LevelConfig> getLevelConfigs(){
		if (levelConfigs != null)
			return levelConfigs;
		return null;
	}
	/// <summary>
	/// Level keys are boxed ints compared by value; a level absent from the table returns null.
	/// </summary>
	public Vo_LevelConfig getLevelConfig(int level) {
		if (hashTable.ContainsKey (level))
			return (Vo_LevelConfig)hashTable [level];
		return null;
	}
}
