/*
 * Keeps one template each for city and country road blocks, made through CModelManager under an
 * inactive child, and hands out pooled road blocks from CGOPool keyed by the template's id.
 * InitRoadBlockContainer has to run before CreateRoadBlock, which maps the scene type to a
 * template key and gives null while no template for that key is stored.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 路块管理: 城市与乡村两种路块的模板(模型), 按场景类型从对象池取路块.
/// </summary>
public class CRoadBlockManager : MonoBehaviour
{
	public const string s_CityRoad = "CityR";
	public const string s_CountryRoad = "CountryR";
	public const string s_CitySceneType = "ST_2";
	public const int c_CacheNum = 4;

	static CRoadBlockManager ms_Instance;

	Dictionary<string, GameObject> m_RoadBlockContainer = new Dictionary<string, GameObject>();

	public static CRoadBlockManager instance
	{
		get
		{
			if (null == ms_Instance)
			{
				ms_Instance = (CRoadBlockManager)FindObjectOfType(typeof(CRoadBlockManager)) ?? new GameObject("CRoadBlockManager").AddComponent<CRoadBlockManager>();
			}
			return ms_Instance;
		}
	}

	void Awake()
	{
		ms_Instance = this;
	}

	public void InitRoadBlockContainer()
	{
		//模板放在不激活的子节点下
		GameObject container = new GameObject("RoadBlocks");
		container.transform.parent = transform;
		// The inactive parent keeps the templates hidden and stops their scripts from updating.
		container.SetActive(false);
		// Clearing first lets a repeated call refill the map without Add throwing on a duplicate
		// key.
		m_RoadBlockContainer.Clear();
		foreach (string id in new string[] { s_CityRoad, s_CountryRoad })
		{
			GameObject block = CModelManager.instance.GetModel(id, container);
			if (null != block)
			{
				m_RoadBlockContainer.Add(id, block);
			}
		}
	}

	public GameObject GetRoadBlockPrefab(string strType)
	{
		GameObject block;
		// A missing key leaves block null, so the caller gets null.
		m_RoadBlockContainer.TryGetValue(strType, out block);
		return block;
	}

	/// <summary>
	/// 按场景类型(RunwayController.mp_RoadStyle: ST_2城市, 其余乡村)取一块路; 用完交还 CGOPool.RecycleObj.
	/// </summary>
	public GameObject CreateRoadBlock(string strRoadStyle)
	{
		// Example: "ST_2" gives "CityR"; any other style, null included, gives "CountryR".
		string type = s_CitySceneType == strRoadStyle ? s_CityRoad : s_CountryRoad;
		GameObject prefab = GetRoadBlockPrefab(type);
		return null == prefab ? null : CGOPool.instance.CreateObj(type, prefab, c_CacheNum, CGOPool.EnumObjType.Type_Road);
	}
}
