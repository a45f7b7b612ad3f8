/*
 * A singleton that shows and hides speedUpEffect. Hiding also calls CPlayer.ChangeSpeed(0f), the
 * call PropertyController makes with the item's speed.
 */
using UnityEngine;

public class SpeedUpController : MonoBehaviour
{
	public GameObject speedUpEffect;

	private static SpeedUpController _instance;

	public static SpeedUpController Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (SpeedUpController)UnityEngine.Object.FindObjectOfType(typeof(SpeedUpController));
			}
			return _instance;
		}
	}

	private void Awake()
	{
		_instance = this;
	}

	public void ShowSpeedUpEffect()
	{
		if ((bool)speedUpEffect)
		{
			speedUpEffect.SetActive(true);
		}
	}

	public void HideSpeedUpEffect()
	{
		CPlayer.Instance.ChangeSpeed(0f);
		if ((bool)speedUpEffect)
		{
			speedUpEffect.SetActive(false);
		}
	}
}
