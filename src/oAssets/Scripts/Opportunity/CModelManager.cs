/*
 * Scene singleton that loads every GameObject under Resources/Prefabs/GamePrefabs once into a
 * static array, indexes them by name, and instantiates one by ID under a parent. BindModel then
 * wires each new model. It fills unset references on its obstacle, animation, mount and guide
 * components from the model's own parts, and sizes colliders from the Service tables.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 模型管理: 启动时读入 Prefabs/GamePrefabs, 按ID(角色、载具、NPC、障碍物、道具、引导、路块)生成模型挂到父节点下.
/// </summary>
public class CModelManager : MonoBehaviour
{
	public static Object[] loadObjs;

	static CModelManager ms_Instance;

	Dictionary<string, GameObject> m_Models = new Dictionary<string, GameObject>();

	public static CModelManager instance
	{
		get
		{
			if (null == ms_Instance)
			{
				ms_Instance = (CModelManager)FindObjectOfType(typeof(CModelManager)) ?? new GameObject("CModelManager").AddComponent<CModelManager>();
			}
			return ms_Instance;
		}
	}

	void Awake()
	{
		ms_Instance = this;
	}

	public void Init()
	{
		// The static array is loaded only once, while the name index is rebuilt on every Init. A
		// repeated prefab name keeps the last one.
		if (null == loadObjs)
		{
			loadObjs = Resources.LoadAll("Prefabs/GamePrefabs");
		}
		m_Models.Clear();
		foreach (Object obj in loadObjs)
		{
			GameObject prefab = obj as GameObject;
			if (null != prefab)
			{
				m_Models[prefab.name] = prefab;
			}
		}
	}

	/// <param name="noFx">展示用: 不要特效(FX_开头的子节点)</param>
	public GameObject GetModel(string theID, GameObject theParent, bool noFx = false)
	{
		// An empty index triggers Init on first use, so calling Init beforehand is optional.
		if (0 == m_Models.Count)
		{
			Init();
		}
		GameObject prefab;
		// A null or unknown ID logs an error and returns null, and nothing is created.
		if (null == theID || !m_Models.TryGetValue(theID, out prefab))
		{
			Logcat.LogError("[CModelManager] no model: " + theID);
			return null;
		}

		GameObject model = (GameObject)Object.Instantiate(prefab);
		model.name = theID;
		Transform trans = model.transform;
		// theParent is dereferenced without a check, so it must not be null.
		trans.parent = theParent.transform;
		trans.localPosition = Vector3.zero;
		trans.localRotation = Quaternion.identity;
		// The prefab's own scale is kept as the local scale, relative to the parent.
		trans.localScale = prefab.transform.localScale;

		if (noFx)
		{
			foreach (Transform child in model.GetComponentsInChildren<Transform>(true))
			{
				if (child.name.StartsWith("FX_"))
				{
					child.gameObject.SetActive(false);
				}
			}
		}
		BindModel(model, theID);
		return model;
	}

	/// <summary>
	/// 占位的prefab只列组件, 存不下引用和数值: 障碍物属性指向模型自身的碰撞器、触发器与模型,
	/// 障碍物之外(金币、道具、引导块、触发块)与路障LZ_(Service不处理它的正撞Hit)的碰撞器是穿过的触发器, 动画指向模型自身的Animation,
	/// 载具的挂点是子节点mountPoint, 引导块的手势ID就是模型ID; 障碍物与引导块的碰撞盒大小取自数据表.
	/// </summary>
	static void BindModel(GameObject theModel, string theID)
	{
		foreach (CObstacleAttributes attr in theModel.GetComponentsInChildren<CObstacleAttributes>(true))
		{
			if (null == attr.m_Collider)
			{
				attr.m_Collider = attr.GetComponent<Collider>();
			}
			if (null == attr.m_ColliderTrigger)
			{
				attr.m_ColliderTrigger = attr.GetComponent<OnTriggerObject>();
			}
			if (null == attr.m_Model)
			{
				attr.m_Model = attr.gameObject;
			}
			Vo_Obstacle size = Service.instance.f_getObstacle(theID, 0);
			// Only a BoxCollider takes the table size, as X, Y and Z. The row is looked up by the
			// model ID for each attribute component.
			if (null != size && attr.m_Collider is BoxCollider)
			{
				((BoxCollider)attr.m_Collider).size = new Vector3(size.X, size.Y, size.Z);
			}
			if (null != attr.m_Collider)
			{
				// Colliders of YD_, JZ_ and ZD_ models stay solid; every other ID, LZ_ included,
				// becomes a trigger.
				attr.m_Collider.isTrigger = !(theID.StartsWith("YD_") || theID.StartsWith("JZ_") || theID.StartsWith("ZD_"));
			}
		}
		foreach (PlayerAnimation anim in theModel.GetComponentsInChildren<PlayerAnimation>(true))
		{
			if (null == anim.characterAnimation)
			{
				anim.characterAnimation = anim.GetComponent<Animation>();
			}
		}
		foreach (Mount mount in theModel.GetComponentsInChildren<Mount>(true))
		{
			if (null == mount.mountAnimation)
			{
				mount.mountAnimation = mount.GetComponent<Animation>();
			}
			if (null == mount.mountPoint)
			{
				// Transform.Find with a plain name searches direct children only, so a deeper
				// mountPoint is not found.
				mount.mountPoint = mount.transform.Find("mountPoint");
			}
		}
		foreach (CGuideItemCollider guide in theModel.GetComponentsInChildren<CGuideItemCollider>(true))
		{
			if (null == guide.m_TriggerCollider)
			{
				guide.m_TriggerCollider = guide.GetComponent<OnTriggerObject>();
			}
			if (string.IsNullOrEmpty(guide.m_StrGestureID))
			{
				guide.m_StrGestureID = theID;
			}
			Vo_NoviceTrigger size = Service.instance.f_getNoviceTrigger(theID);
			BoxCollider box = guide.GetComponent<BoxCollider>();
			// The guide box is resized only when both the table row and a BoxCollider exist.
			if (null != size && null != box)
			{
				box.size = new Vector3(size.X, size.Y, size.Z);
			}
		}
	}
}
