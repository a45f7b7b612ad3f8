/*
 * Singleton blink effect that, while active, pulls nearby coins whose item ID is DJ_12 toward the
 * player every frame.
 */
using UnityEngine;

//the magnet (DJ_2): while it works, the coins near the runner fly to him
public class Magnet : BlinkEffectController
{
	public float radius = 8f;

	public float pullSpeed = 30f;

	private static Magnet _instance;

	public static Magnet Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (Magnet)UnityEngine.Object.FindObjectOfType(typeof(Magnet));
			}
			if (_instance == null)
			{
				_instance = new GameObject("Magnet").AddComponent<Magnet>();
			}
			return _instance;
		}
	}

	private void Awake()
	{
		_instance = this;
	}

	//it ends when its count down (CD_UseDJ) does
	public void ActiveEffect(float actionTime)
	{
		ActiveEffect();
	}

	private void Update()
	{
		if (!isActive || CPlayer.Instance == null)
		{
			return;
		}
		Vector3 target = CPlayer.Instance.transform.position;
		foreach (CCoin coin in UnityEngine.Object.FindObjectsOfType(typeof(CCoin)))
		{
			float distance = Vector3.Distance(coin.transform.position, target);
			// Coins already within 0.01 units are skipped, which also keeps the division by
			// distance away from zero.
			if (coin.gameObject.activeInHierarchy && coin.vo != null && coin.vo.id == "DJ_12" && distance < radius && distance > 0.01f)
			{
				// Each coin moves pullSpeed × deltaTime units closer, as a fraction of its
				// distance capped at 1. For example, at 4 units away, 30 per second and a 0.02 s
				// frame, the fraction is 0.15, a move of 0.6 units.
				coin.transform.position = Vector3.Lerp(coin.transform.position, target, Mathf.Min(1f, pullSpeed * Time.deltaTime / distance));
			}
		}
	}
}
