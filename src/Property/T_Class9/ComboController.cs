/*
 * Blink effect kept as a singleton. Instance finds one in the scene or makes an empty object
 * carrying it, and IsOnCombo reports whether the effect is active.
 */
using UnityEngine;

//the rampage (DJ_20): the runner is invincible while it works
public class ComboController : BlinkEffectController
{
	private static ComboController _instance;

	public static ComboController Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (ComboController)UnityEngine.Object.FindObjectOfType(typeof(ComboController));
			}
			if (_instance == null)
			{
				_instance = new GameObject("ComboController").AddComponent<ComboController>();
			}
			return _instance;
		}
	}

	public bool IsOnCombo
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
