/*
 * Blink effect kept as a singleton. Instance finds one in the scene or makes an empty object
 * carrying it, and IsOnBlood reports whether the effect is active.
 */
using UnityEngine;

//the life charm (DJ_1): the runner is invincible while it works
public class BloodController : BlinkEffectController
{
	private static BloodController _instance;

	public static BloodController Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (BloodController)UnityEngine.Object.FindObjectOfType(typeof(BloodController));
			}
			if (_instance == null)
			{
				_instance = new GameObject("BloodController").AddComponent<BloodController>();
			}
			return _instance;
		}
	}

	public bool IsOnBlood
	{
		get
		{
			return isActive;
		}
	}

	private void Awake()
	{
		_instance = this;
	}
}
