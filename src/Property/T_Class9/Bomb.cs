/*
 * Singleton that, when fired, clears every active obstacle within range ahead of the player along
 * z and plays a hit effect at each one.
 */
using UnityEngine;

//the bomb (DJ_18): blows away the obstacles on the road ahead of the runner
public class Bomb : MonoBehaviour
{
	public float range = 60f;

	private static Bomb _instance;

	public static Bomb Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (Bomb)UnityEngine.Object.FindObjectOfType(typeof(Bomb));
			}
			if (_instance == null)
			{
				_instance = new GameObject("Bomb").AddComponent<Bomb>();
			}
			return _instance;
		}
	}

	private void Awake()
	{
		_instance = this;
	}

	public void ActiveEffect()
	{
		float z = CPlayer.Instance.transform.position.z;
		foreach (CObstacle obs in UnityEngine.Object.FindObjectsOfType(typeof(CObstacle)))
		{
			float dz = obs.transform.position.z - z;
			// Assist items, trigger blocks and anything behind the player are left alone. With
			// range 60, an obstacle 0 to 60 units ahead is cleared.
			if (obs.gameObject.activeInHierarchy && !(obs is CAssistItem) && !(obs is CObstacleActiveTrigger) && dz >= 0f && dz <= range)
			{
				EffectController.Instance.ShowBarrierBeHittedEffect(obs.transform.position);
				obs.OutOfView();
			}
		}
	}
}
