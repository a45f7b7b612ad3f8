/*
 * Scene singleton pool that hands out and takes back GameObjects keyed by a type string. Free
 * objects wait inactive under the pool, in one stack per type. Handed-out objects are tracked with
 * their type and their road or obstacle kind. That way recycling knows which stack to return to,
 * and the clear and replace passes can find every obstacle on the road. The init_ methods fill
 * stacks ahead of time from obstacle factories and road block prefabs.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对象池: 路块与障碍物(含金币、道具、触发块)按类型缓存, 出了视野回收再用.
/// </summary>
public class CGOPool : MonoBehaviour
{
	public enum EnumObjType
	{
		Type_Obstacle,
		Type_Road,
	}

	static CGOPool ms_Instance;

	Dictionary<string, Stack<GameObject>> m_FreeObjs = new Dictionary<string, Stack<GameObject>>();
	/// <summary>
	/// Holds each object from CreateObj until RecycleObj, keyed by the object itself.
	/// </summary>
	Dictionary<GameObject, KeyValuePair<string, EnumObjType>> m_ActiveObjs = new Dictionary<GameObject, KeyValuePair<string, EnumObjType>>();

	public static CGOPool instance
	{
		get
		{
			if (null == ms_Instance)
			{
				ms_Instance = (CGOPool)FindObjectOfType(typeof(CGOPool)) ?? new GameObject("CGOPool").AddComponent<CGOPool>();
			}
			return ms_Instance;
		}
	}

	void Awake()
	{
		ms_Instance = this;
	}

	#region 预先缓存
	public void init_1_CS() { CacheFactoryObjs("CS_"); }
	public void init_2_CityR() { CacheRoadBlocks(CRoadBlockManager.s_CityRoad); }
	public void init_3_YD() { CacheFactoryObjs("YD_"); }
	public void init_4_JZ() { CacheFactoryObjs("JZ_"); }
	public void init_5_DJ() { CacheFactoryObjs("DJ_"); }
	public void init_6_CountryR() { CacheRoadBlocks(CRoadBlockManager.s_CountryRoad); }
	public void init_7_LZ() { CacheFactoryObjs("LZ_"); }

	void CacheFactoryObjs(string strPrefix)
	{
		foreach (CObstacleFactory factory in CObstacleFactoryManager.instance.GetComponentsInChildren<CObstacleFactory>(true))
		{
			// Only factories whose type starts with the prefix and that have a prefab are cached,
			// nCacheInPoolNum each. Inactive factory children are searched too.
			if (null != factory.strType && factory.strType.StartsWith(strPrefix) && null != factory.m_ObstaclePrefab)
			{
				GetFreeObjs(factory.strType, factory.m_ObstaclePrefab.gameObject, factory.nCacheInPoolNum);
			}
		}
	}

	void CacheRoadBlocks(string strType)
	{
		GameObject prefab = CRoadBlockManager.instance.GetRoadBlockPrefab(strType);
		if (null != prefab)
		{
			GetFreeObjs(strType, prefab, CRoadBlockManager.c_CacheNum);
		}
	}
	#endregion

	/// <summary>
	/// 取一个该类型的对象(已激活); 第一次用到该类型时先缓存cacheNum个.
	/// </summary>
	public GameObject CreateObj(string strType, GameObject prefab, int nCacheNum, EnumObjType objType)
	{
		Stack<GameObject> free = GetFreeObjs(strType, prefab, nCacheNum);
		GameObject go = null;
		// Skips entries that read as null, such as destroyed objects, and makes a new object when
		// the stack runs out.
		while (null == go && free.Count > 0)
		{
			go = free.Pop();
		}
		if (null == go)
		{
			go = NewObj(strType, prefab);
		}
		// Set by key, so an object handed out again is tracked once, under its latest type.
		m_ActiveObjs[go] = new KeyValuePair<string, EnumObjType>(strType, objType);
		go.SetActive(true);
		return go;
	}

	public void RecycleObj(GameObject go)
	{
		KeyValuePair<string, EnumObjType> kind;
		// Objects the pool didn't hand out, or that are already recycled, are ignored, so a double
		// recycle can't push one object twice.
		if (null == go || !m_ActiveObjs.TryGetValue(go, out kind))
		{
			return;
		}
		m_ActiveObjs.Remove(go);
		go.SetActive(false);
		// Moved back under the pool, the same place newly made objects live.
		go.transform.parent = transform;
		m_FreeObjs[kind.Key].Push(go);
	}

	public void OnObstacleOutOfView(CObstacle theObs)
	{
		RecycleObj(theObs.gameObject);
	}

	/// <summary>
	/// 回收路上所有的障碍物(复活、重开时清场).
	/// </summary>
	public void DisableActiveObj()
	{
		// GetActiveObjs returns a new list, so the map can change while this loop runs.
		foreach (GameObject go in GetActiveObjs(EnumObjType.Type_Obstacle))
		{
			CObstacle obs = go.GetComponent<CObstacle>();
			//OutOfView回收自己(OnObstacleOutOfView)
			if (null != obs && null != obs.m_Attr)
			{
				obs.OutOfView();
			}
			else
			{
				// Obstacles without a component or attributes skip OutOfView and go straight back
				// to the pool.
				RecycleObj(go);
			}
		}
	}

	/// <summary>
	/// 路上所有的障碍物就地换成道具strItemID.
	/// </summary>
	public void ReplaceAllObs(string strItemID)
	{
		CObstacleFactory factory = CObstacleFactoryManager.instance.GetObstacleFactoryByStrID(strItemID);
		Vo_Item voItem = Service.instance.f_getItem(strItemID);
		foreach (GameObject go in GetActiveObjs(EnumObjType.Type_Obstacle))
		{
			CObstacle obs = go.GetComponent<CObstacle>();
			if (null == obs || !(obs.vo is Vo_Obstacle))
			{
				continue;
			}
			// The bottom point is taken before OutOfView: the centre minus half the obstacle's Y
			// and Z. For example, centre (0,3,10) with Y 2 and Z 4 gives (0,2,8).
			Vector3 leftBottom = go.transform.position - new Vector3(0, obs.vo.Y * 0.5f, obs.vo.Z * 0.5f);
			obs.OutOfView();
			// An unknown item ID still clears the obstacles but places nothing in their stead.
			if (null != factory && null != voItem)
			{
				Vo_Road road = new Vo_Road();
				road.objectId = strItemID;
				factory.MakeObstacle(road, voItem, leftBottom, Vector3.zero, null);
			}
		}
	}

	List<GameObject> GetActiveObjs(EnumObjType objType)
	{
		List<GameObject> list = new List<GameObject>();
		foreach (KeyValuePair<GameObject, KeyValuePair<string, EnumObjType>> kv in m_ActiveObjs)
		{
			// Entries whose object reads as null, such as destroyed ones, are left out.
			if (objType == kv.Value.Value && null != kv.Key)
			{
				list.Add(kv.Key);
			}
		}
		return list;
	}

	Stack<GameObject> GetFreeObjs(string strType, GameObject prefab, int nCacheNum)
	{
		Stack<GameObject> free;
		// A type's stack is created and filled only on its first request. Later calls ignore their
		// prefab and count, so the first prefab used for a type decides its objects.
		if (!m_FreeObjs.TryGetValue(strType, out free))
		{
			free = new Stack<GameObject>();
			m_FreeObjs.Add(strType, free);
			for (int i = 0; i < nCacheNum; i++)
			{
				free.Push(NewObj(strType, prefab));
			}
		}
		return free;
	}

	GameObject NewObj(string strType, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		// Named after its type string, so copies in the hierarchy show the type they were made
		// for.
		go.name = strType;
		go.transform.parent = transform;
		go.SetActive(false);
		return go;
	}
}
