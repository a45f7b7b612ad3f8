/*
 * Loads the goddess table and indexes it by id. It also adds the highest force, gold bonus and
 * props bonus found across all goddesses onto the goddess maxima in Factory_UIData's vo, so
 * Factory_UIData must exist before creatInstance runs here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJson;

public class Factory_Goddess : Factory_Base {
	private static Factory_Base s_Instance;
	private List<Vo_Goddess> goddesses;
	private Hashtable hashTable;

	public Factory_Goddess () {}
	public static Factory_Goddess instance {
		get {return (Factory_Goddess)s_Instance;}
	}
	public static void creatInstance(AssetBundleRes assetBundle) {
		s_Instance = new Factory_Goddess ();
		s_Instance.Init (assetBundle);
	}
	public override void Init (AssetBundleRes assetBundle) {
		// Throws a NullReferenceException if Factory_UIData has not been created yet, before any
		// loading is done.
		Factory_UIData.instance.ToString ();
			if (goddesses == null)    goddesses = new List<Vo_Goddess> ();
			if (hashTable == null)	hashTable = new Hashtable ();
			string content = DevTools.readFileXml(assetBundle, "goddess");
			goddesses = (List<Vo_Goddess>)DevTools.Deserialize (content, typeof(List<Vo_Goddess>));
			// The maxima start at zero: with gold bonuses 0.1, 0.3 and 0.2, goddess_goldBonusMax
			// grows by 0.3, and all-negative values add nothing.
			int _force=0;
			float _goldBonus=0.0f;
			float _propsBonus=0.0f;
			foreach (var v in goddesses) {
				hashTable.Add(v.id,v);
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
			// Added rather than assigned, so repeating creatInstance adds the maxima again.
			Factory_UIData.instance.vo.goddess_forceMax+=_force;
			Factory_UIData.instance.vo.goddess_goldBonusMax+=_goldBonus;
			Factory_UIData.instance.vo.goddess_propsBonusMax+=_propsBonus;
	}

	public List<Vo_Goddess> getGoddesses(){
		if (goddesses != null)
			return goddesses;
		return null;
    }
	public Vo_Goddess getGoddess(string id) {
		if (hashTable.ContainsKey (id))
			return (Vo_Goddess)hashTable [id];
        return null;
    }
}
