/*
 * Singleton blink effect for the goddess. UseGoddess asks the Service to spend on her and, on
 * success, shows her, reports the change to the player and plays a sound. BlinkGoddess and
 * HideGoddess forward to the base effect.
 */
using UnityEngine;

//the goddess (bought in the run with the goddess button): she guards the runner until her time (CD_Goddess) is over
public class GoddessController : BlinkEffectController
{
	private static GoddessController _instance;

	public static GoddessController Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (GoddessController)UnityEngine.Object.FindObjectOfType(typeof(GoddessController));
			}
			if (_instance == null)
			{
				_instance = new GameObject("GoddessController").AddComponent<GoddessController>();
			}
			return _instance;
		}
	}

	public bool IsShowingGoddess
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

	public void UseGoddess()
	{
		// Only works while the player is running and the goddess isn't already shown, so a second
		// press while she is up spends nothing.
		if (CPlayer.Instance.stateEnum != CPlayerState.ENUMPLAYERSTATE.RUNNING || isActive)
		{
			return;
		}
		Vo_CallBackChange vo_CallBackChange = Service.instance.ug_useUG();
		// An empty error list means the purchase went through. Otherwise nothing is shown and a
		// different sound plays.
		if (vo_CallBackChange.error.Count == 0)
		{
			ActiveEffect();
			CPlayer.Instance.NotifyOnUpdateScore(enumChangedAttribute.Girl, vo_CallBackChange, null, null, false);
			SoundManager.PlaySound("E7");
		}
		else
		{
			SoundManager.PlaySound("A12");
		}
	}

	public void BlinkGoddess()
	{
		BlinkEffect();
	}

	public void HideGoddess()
	{
		DeactiveEffect();
	}
}
