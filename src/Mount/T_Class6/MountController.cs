/*
 * Keeps at most one mount in play and is found through a lazily located singleton. UseMount and
 * UseMountByGas act only while the player is running and the camera lets the player move. They
 * request the vehicle from Service, and when no errors come back, ShowMount spawns the model under
 * mountParent, sets up its Mount animations and binds the player to it. DestroyMount reverses this
 * and then notifies listeners according to the player's state. UseMountCoroutine reports 0–1
 * progress over a duration and then calls DestroyMount.
 */
using System.Collections;
using UnityEngine;

public class MountController : MonoBehaviour
{
	public delegate void OnDestroyMountDelegate();

	public delegate void OnUpdateProgressDelegate(float progress);

	public delegate void OnUseMountDelegate();

	public Transform mountParent;

	public Transform playerParent;

	public OnTriggerObject coverColliderTrigger;

	/// <summary>
	/// This field is non-null while a mount is shown, and ShowMount returns early in that case.
	/// Unity reports a destroyed object as false, so ShowMount can spawn again once DestroyMount's
	/// deferred Destroy completes.
	/// </summary>
	private Transform curMountModel;

	private CPlayer player;

	/// <summary>
	/// Set only when the spawned model has a Mount component.
	/// </summary>
	private bool isRidingMount;

	public OnUpdateProgressDelegate OnUpdateProgress;

	private static MountController _instance;

	public bool IsRidingMount
	{
		get
		{
			return isRidingMount;
		}
	}

	public static MountController Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (MountController)UnityEngine.Object.FindObjectOfType(typeof(MountController));
			}
			return _instance;
		}
	}

	public event OnDestroyMountDelegate OnDestroyMount;

	public event OnUseMountDelegate OnUseMount;

	/// <summary>
	/// ShowMount and DestroyMount use the cached player, so they depend on Start having run.
	/// </summary>
	private void Start()
	{
		_instance = this;
		player = CPlayer.Instance;
		if ((bool)coverColliderTrigger)
		{
		}
	}

	/// <summary>
	/// Fails silently unless the player is running and allowed to move. An empty error list means
	/// success. On failure the first error is sent to Analysisor. Unlike UseMountByGas, this method
	/// does not raise OnUseMount.
	/// </summary>
	public void UseMount()
	{
		if (CPlayer.Instance.stateEnum != CPlayerState.ENUMPLAYERSTATE.RUNNING || !CameraController.Instance.CanMovePlayer)
		{
			return;
		}
		Vo_CallBackChange vo_CallBackChange = Service.instance.v_useVehicle();
		if (vo_CallBackChange.error.Count == 0)
		{
			ShowMount(vo_CallBackChange.result.currVId);
			CPlayer.Instance.NotifyOnUpdateScore(enumChangedAttribute.Car, vo_CallBackChange, null, null, false);
			SoundManager.PlaySound("E7");
			Analysisor.sendEvt("Event_playingWindow_UseCarrier_Success");
		}
		else
		{
			SoundManager.PlaySound("A12");
			Analysisor.sendEvt("Event_playingWindow_UseCarrier_Error", vo_CallBackChange.error[0]);
		}
	}

	public void UseMountByGas()
	{
		if (CPlayer.Instance.stateEnum != CPlayerState.ENUMPLAYERSTATE.RUNNING || !CameraController.Instance.CanMovePlayer)
		{
			return;
		}
		Vo_CallBackChange vo_CallBackChange = Service.instance.v_useVehicle_start();
		if (vo_CallBackChange.error.Count == 0)
		{
			ShowMount(vo_CallBackChange.result.currVId);
			CPlayer.Instance.NotifyOnUpdateScore(enumChangedAttribute.Car, vo_CallBackChange, null, null, false);
			SoundManager.PlaySound("E7");
			Analysisor.sendEvt("Event_playingWindow_UseCarrier_Success");
			NotifyOnUseMount();
		}
		else
		{
			SoundManager.PlaySound("A12");
			Analysisor.sendEvt("Event_playingWindow_UseCarrier_Error", vo_CallBackChange.error[0]);
		}
	}

	/// <summary>
	/// The use-item effect falls back to the player's transform when there is no FX spawn point.
	/// The player's animations are swapped only when a current model exists, but binding still
	/// happens. NotifyOnRun lets the new mount pick its run clip at once.
	/// </summary>
	public void ShowMount(string mountId)
	{
		if ((bool)curMountModel)
		{
			return;
		}
		Transform effectPoint = PlayerModifier.Instance.FXSpawnPoint;
		if (effectPoint == null)
		{
			effectPoint = player.transform;
		}
		EffectController.Instance.ShowUseItemEffect(effectPoint);
		curMountModel = CModelManager.instance.GetModel(mountId, mountParent.gameObject).transform;
		if ((bool)curMountModel)
		{
			Mount mount = curMountModel.GetComponent<Mount>();
			if ((bool)mount)
			{
				if (PlayerModifier.Instance != null && PlayerModifier.Instance.CurModel != null)
				{
					PlayerAnimation playerAnimation = PlayerModifier.Instance.CurModel.GetComponent<PlayerAnimation>();
					mount.InitializeAnimations(playerAnimation);
				}
				mount.BindPlayerToMountPoint();
				isRidingMount = true;
				player.NotifyOnRun();
			}
		}
		RunAshEffect.Instance.HideEffect();
	}

	/// <summary>
	/// SetActive(false) hides the model in the current frame, because Destroy only takes effect at
	/// the end of the frame. Running raises OnDestroyMount, victory re-notifies the victory, and
	/// any other state raises neither. StopAllCoroutines also runs with no mount, which ends a
	/// pending UseMountCoroutine.
	/// </summary>
	public void DestroyMount()
	{
		if ((bool)curMountModel)
		{
			Mount mount = curMountModel.GetComponent<Mount>();
			if ((bool)mount)
			{
				if (PlayerModifier.Instance != null && PlayerModifier.Instance.CurModel != null)
				{
					PlayerAnimation playerAnimation = PlayerModifier.Instance.CurModel.GetComponent<PlayerAnimation>();
					mount.UnInitializeAnimations(playerAnimation);
				}
				mount.UnbindPlayerFromMount();
			}
			curMountModel.gameObject.SetActive(false);
			UnityEngine.Object.Destroy(curMountModel.gameObject);
			isRidingMount = false;
			if (player.stateEnum == CPlayerState.ENUMPLAYERSTATE.RUNNING)
			{
				NotifyDestroyMount();
			}
			else if (player.stateEnum == CPlayerState.ENUMPLAYERSTATE.VICTORY)
			{
				player.NotifyOnVictory();
			}
		}
		StopAllCoroutines();
	}

	/// <summary>
	/// progress = elapsed / actionTime, so for actionTime 10, 2.5 s gives 0.25. With an actionTime
	/// of 0 the loop is skipped, so there is no division. Listeners always receive an exact 1
	/// before the mount is destroyed.
	/// </summary>
	private IEnumerator UseMountCoroutine(float actionTime)
	{
		float startTime = Time.time;
		while (Time.time - startTime < actionTime)
		{
			float progress = (Time.time - startTime) / actionTime;
			NotifyUpdateProgress(progress);
			yield return null;
		}
		NotifyUpdateProgress(1f);
		DestroyMount();
		yield return null;
	}

	private void NotifyUpdateProgress(float progress)
	{
		if (this.OnUpdateProgress != null)
		{
			this.OnUpdateProgress(progress);
		}
	}

	public void NotifyDestroyMount()
	{
		if (this.OnDestroyMount != null)
		{
			this.OnDestroyMount();
		}
	}

	private void NotifyOnUseMount()
	{
		if (this.OnUseMount != null)
		{
			this.OnUseMount();
		}
	}

	private void OnCoverColliderEnter(Collider collider)
	{
	}
}
