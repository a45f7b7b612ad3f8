/*
 * Scene singleton that runs a revival and tracks the revive effect's flag. DoRevive clears pooled
 * objects and tells OnRevive listeners, restarts the player and raises OnSwitchToRunning, then
 * shows the rebirth effect, plays a sound and turns the magnet off. ActiveEffect and
 * DeactiveEffect set the effect object and IsReviving together.
 */
using UnityEngine;
using System.Collections;

public class Revive : MonoBehaviour {

	public GameObject characterModel;

	public Transform reviveEffectPoint;
	public GameObject reviveEffect;

	public delegate void OnSwitchToRunningDelegate();
	public event OnSwitchToRunningDelegate OnSwitchToRunning;

	public delegate void OnReviveDelegate();
	public event OnReviveDelegate OnRevive;

	private bool isReviving = false;
	public bool IsReviving {
		get {
			return isReviving;
		}
	}

	private static Revive _instance;
	public static Revive Instance {
		get {
			if(_instance == null) {
				_instance = FindObjectOfType(typeof(Revive)) as Revive;
			}
			return _instance;
		}
	}

	void Awake(){
		_instance = this;
	}

	public void DoRevive(){
		CGOPool.instance.DisableActiveObj();
		// Listeners such as NPCs reset their state here, before the player is restarted below.
		NotifyOnRevive();

		// StartCoroutine runs ReviveNow's body up to its first yield at once, so the player is
		// restarting before the effect and sound below.
		StartCoroutine(ReviveNow());
		
		EffectController.Instance.ShowRebirthEffect(reviveEffectPoint);
		SoundManager.PlaySound("E9");

		Magnet.Instance.DeactiveEffect();
	}

	public void ActiveEffect(){
		if(reviveEffect != null){
			reviveEffect.SetActive(true);
		}
		isReviving = true;
	}

	public void DeactiveEffect(){
		if(reviveEffect != null){
			reviveEffect.SetActive(false);
		}
		isReviving = false;
	}

	/// <summary>
	/// Order inside matters: movement starts, running listeners are told, and only then is the
	/// player's state handed the revive.
	/// </summary>
	IEnumerator ReviveNow(){
		CPlayer.Instance.StartMove();

		if(OnSwitchToRunning != null)OnSwitchToRunning();
		
		CPlayer.Instance.state.HandleRevive();

		yield return null;
	}

	private void NotifyOnRevive(){ if(OnRevive != null)OnRevive(); }

}
