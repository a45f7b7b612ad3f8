/*
 * Singleton that spawns effect copies from its prefab fields; it is found in the scene or created
 * empty on first use. Each Show method passes its prefab to Spawn. Spawn places the copy at a
 * parent's origin or leaves it unparented, activates it, and destroys it after lifeTime. An unset
 * prefab spawns nothing and returns null.
 */
using UnityEngine;

//the short effects of the run, each made from its prefab at a point of the runner or the road (none without a prefab)
public class EffectController : MonoBehaviour
{
	public GameObject useItemEffect;

	public GameObject rebirthEffect;

	public GameObject pickCoinEffect;

	public GameObject barrierBeHittedEffect;

	public GameObject shotEffect;

	public GameObject doubleCoinEffect;

	public float lifeTime = 1f;

	private static EffectController _instance;

	public static EffectController Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (EffectController)UnityEngine.Object.FindObjectOfType(typeof(EffectController));
			}
			if (_instance == null)
			{
				_instance = new GameObject("EffectController").AddComponent<EffectController>();
			}
			return _instance;
		}
	}

	private void Awake()
	{
		_instance = this;
	}

	public void ShowUseItemEffect(Transform spawnPoint)
	{
		Spawn(useItemEffect, spawnPoint, lifeTime);
	}

	public void ShowRebirthEffect(Transform spawnPoint)
	{
		Spawn(rebirthEffect, spawnPoint, lifeTime);
	}

	public void ShowPickCoinEffect(Transform spawnPoint)
	{
		Spawn(pickCoinEffect, spawnPoint, lifeTime);
	}

	public void ShowBarrierBeHittedEffect(Vector3 position)
	{
		// Spawned without a parent and then moved, so the effect stays at that world point.
		GameObject effect = Spawn(barrierBeHittedEffect, null, lifeTime);
		if ((bool)effect)
		{
			effect.transform.position = position;
		}
	}

	public void ShowShotEffect(Transform spawnPoint)
	{
		Spawn(shotEffect, spawnPoint, lifeTime);
	}

	//stays on the coin until it is taken off
	public GameObject ShowDoubleCoinEffect(Transform spawnPoint)
	{
		// A time of 0 skips the timed destroy, so the returned object lives until the caller
		// removes it.
		return Spawn(doubleCoinEffect, spawnPoint, 0f);
	}

	private GameObject Spawn(GameObject prefab, Transform parent, float time)
	{
		if (prefab == null)
		{
			return null;
		}
		GameObject effect = (GameObject)UnityEngine.Object.Instantiate(prefab);
		// With a parent, the copy is attached and placed at that parent's local origin. Without
		// one, it keeps the prefab's world placement.
		if (parent != null)
		{
			effect.transform.parent = parent;
			effect.transform.localPosition = Vector3.zero;
		}
		effect.SetActive(true);
		if (time > 0f)
		{
			UnityEngine.Object.Destroy(effect, time);
		}
		return effect;
	}
}
