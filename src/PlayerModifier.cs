/*
 * Swaps the player's model and tilts it in response to game events. ChangeModel records the new
 * model's starting rotation and scale, and the handlers restore them after a turn, a mount or a
 * roll. Run start faces the model forward and victory turns it to face back. The step-back jump
 * tween pitches the model over one jump time and then eases it back. A roll or a track change
 * stops any running tween first.
 */
using UnityEngine;
using System.Collections;

public class PlayerModifier : MonoBehaviour {
	public Transform modelParent;

	private Transform curModel;
	private Quaternion initialRotation;
	private Vector3 initialScale;
	/// <summary>
	/// Child named FXSpawnPoint under the model's first child; null if the model has no such child.
	/// </summary>
	private Transform fxSpawnPoint;

	private static PlayerModifier _instance;
	public static PlayerModifier Instance {
		get {
			if(_instance == null) {
				_instance = FindObjectOfType(typeof(PlayerModifier)) as PlayerModifier;
			}
			return _instance;
		}
	}

	public Transform CurModel {
		get {
			return curModel;
		}
	}

	public Transform FXSpawnPoint {
		get {
			return fxSpawnPoint;
		}
	}

	void Awake(){
		_instance = this;
	}

	/// <summary>
	/// Subscriptions are paired with OnDisable so a disabled modifier stops reacting to these
	/// events.
	/// </summary>
	void OnEnable(){
		CPlayer.Instance.OnBeforeRun += OnBeforeRun;
		CPlayer.Instance.OnVictory += OnVictory;
		MountController.Instance.OnDestroyMount += OnDestroyMount;
	}

	void OnDisable(){
		CPlayer.Instance.OnBeforeRun -= OnBeforeRun;
		CPlayer.Instance.OnVictory -= OnVictory;
		MountController.Instance.OnDestroyMount -= OnDestroyMount;
	}

	public void ChangeModel(string strModelId){
		if(curModel != null){
			curModel.gameObject.SetActive(false);
			// Deactivated first so the old model vanishes in the same frame it is replaced.
			DestroyObject(curModel.gameObject);
		}
		curModel = CModelManager.instance.GetModel(strModelId, modelParent.gameObject).transform;
		// These recorded values are what the turn, mount and roll handlers restore.
		initialRotation = curModel.rotation;
		initialScale = curModel.localScale;
		if(curModel != null){
			fxSpawnPoint = curModel.GetChild(0).FindChild("FXSpawnPoint");
		}
	}

	void OnBeforeRun(){
		if(curModel != null){
			curModel.rotation = Quaternion.Euler(0, 0, 0);
		}
	}

	void OnVictory(){
		if(curModel != null){
			curModel.rotation = Quaternion.Euler(0, 180, 0);
		}
	}

	void OnDestroyMount(){
		if(curModel != null){
			curModel.rotation = initialRotation;
			curModel.localScale = initialScale;
		}
	}

	/// <summary>
	/// Stopping coroutines cancels a step-back tween that would otherwise keep overwriting the
	/// rotation; LEFT tilts to -30 degrees of yaw, any other direction to +30, and nothing tilts
	/// while riding a mount.
	/// </summary>
	void OnChangeTrack(OnChangeTrackDirection direction){
		StopAllCoroutines();
		if(curModel != null && !MountController.Instance.IsRidingMount){
			curModel.rotation = initialRotation;
			float angle = direction == OnChangeTrackDirection.LEFT ? -30 : 30;
			curModel.rotation = Quaternion.Euler(0, angle, 0);
		}
	}

	void OnChangeTrackComplete(){
		if(curModel != null && !MountController.Instance.IsRidingMount){
			curModel.rotation = initialRotation;
		}
	}

	void OnStepBackJump(){
		if(curModel != null && !CPlayer.Instance.IsRolling){
			StartCoroutine(StepBackJumpCoroutine());
		}
	}

	/// <summary>
	/// Half the time, when not on a mount, the jump also flips the heading by 180 degrees; the
	/// return tween starts from the mirrored yaw, -180, which faces the same way.
	/// </summary>
	IEnumerator StepBackJumpCoroutine(){
		float xRotation = -70;
		float yRotation = 0;
		if(Random.value < 0.5f && !MountController.Instance.IsRidingMount){
			yRotation = 180;
		}
		// Each half of the tween lasts one jump time, so the tilt and the return together cover
		// two.
		float jumpTime = CPlayer.Instance.JumpTime();
		yield return StartCoroutine(pTween.To(jumpTime, delegate(float t){
			curModel.rotation = Quaternion.Lerp(initialRotation, Quaternion.Euler(xRotation, yRotation, 0), t);
		}));
		// The return tween is started without waiting, so this coroutine ends while it runs;
		// OnRoll or OnChangeTrack can still stop it.
		StartCoroutine(pTween.To(jumpTime, delegate(float t){
			curModel.rotation = Quaternion.Lerp(Quaternion.Euler(xRotation, -yRotation, 0), initialRotation, t);
		}));
		yield return null;
	}

	void OnRoll(){
		StopAllCoroutines();
		if(curModel != null){
			curModel.rotation = initialRotation;
		}
	}

}
