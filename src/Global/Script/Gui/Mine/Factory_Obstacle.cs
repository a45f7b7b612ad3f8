/*
 * Loads the obstacle table and sorts each entry into one of five lists by its type code, alongside
 * a Hashtable keyed on the trimmed id. creatInstance builds the instance and runs Init, which
 * calls initContainer first so the per-type lists exist before entries are added to them.
 * getObstaclesByType hands back those same lists, and getObstacle trims the id it is given before
 * looking it up.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJson;

public class Factory_Obstacle : Factory_Base {
	private static Factory_Base s_Instance;
	private List<Vo_Obstacle> obstacles_all = null;
	private List<Vo_Obstacle> obstacles_yd = null;
	private List<Vo_Obstacle> obstacles_jz = null;
	private List<Vo_Obstacle> obstacles_lz = null;
	private List<Vo_Obstacle> obstacles_zd = null;
	private List<Vo_Obstacle> obstacles_cs = null;
	private Hashtable hashTable;

	public Factory_Obstacle () {}
	public static Factory_Obstacle instance {
		get {return (Factory_Obstacle)s_Instance;}
	}
	public static void creatInstance(AssetBundleRes assetBundle) {
		s_Instance = new Factory_Obstacle ();
		s_Instance.Init (assetBundle);
	}
	private void initContainer() {
		#region 初始化集合
		if (obstacles_all == null)    obstacles_all = new List<Vo_Obstacle> ();
		if (obstacles_yd == null)    obstacles_yd = new List<Vo_Obstacle> ();
		if (obstacles_jz == null)    obstacles_jz = new List<Vo_Obstacle> ();
		if (obstacles_lz == null)    obstacles_lz = new List<Vo_Obstacle> ();
		if (obstacles_zd == null)    obstacles_zd = new List<Vo_Obstacle> ();
		if (obstacles_cs == null)    obstacles_cs = new List<Vo_Obstacle> ();
		if (hashTable == null)    hashTable = new Hashtable ();
		#endregion
	}
	public override void Init (AssetBundleRes assetBundle) {
			initContainer();
			string content = DevTools.readFileXml(assetBundle, "obstacles");
			obstacles_all = (List<Vo_Obstacle>)DevTools.Deserialize (content, typeof(List<Vo_Obstacle>));
			
			foreach (var vo_barrier in obstacles_all) {
				// Ids are trimmed here and in getObstacle, so " A1 " and "A1" name the same entry;
				// two entries with the same trimmed id make Add throw.
				hashTable.Add(vo_barrier.id.Trim(),vo_barrier);
				// Every type must be one of the five codes in chooseContainer, since any other
				// value yields null and the Add on it cannot succeed.
				chooseContainer(vo_barrier.type).Add(vo_barrier);
			}
	}
	private List<Vo_Obstacle> chooseContainer(string obstacleType){
		#region 分类
		switch (obstacleType) {		
		case "YD_":
			return obstacles_yd;
		case "JZ_":
			return obstacles_jz;
		case "LZ_":
			return obstacles_lz;
		case "ZD_":
			return obstacles_zd;
		case "CS_":
			return obstacles_cs;
		// Unknown codes, including null, also give null to callers of getObstaclesByType.
		default:
			return  null;
		}
		#endregion
	}
	public List<Vo_Obstacle> getObstacles(){
		if (obstacles_all != null)
			return obstacles_all;
		return null;
	}
	public List<Vo_Obstacle> getObstaclesByType(string obstacleType){
		return chooseContainer(obstacleType);
	}
	/// <summary>
	/// A null id throws at Trim rather than returning null.
	/// </summary>
	public Vo_Obstacle getObstacle(string id) {
		if (hashTable.ContainsKey (id.Trim()))
			return (Vo_Obstacle)hashTable [id.Trim()];
		return null;
	}
}
