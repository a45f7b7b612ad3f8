/*
 * Moves a chasing NPC along with the player and plays its animations. Each physics step,
 * FixedUpdate places it at fixed offsets from the player's position and turns it to match the
 * player's heading. Player, revive and camera events pick a random clip from the matching list and
 * cross-fade to it. Coroutines animate the offsets: one eases the extra trailing gap back in after
 * a camera shot cut, and one runs the catch sequence. Revive and reset stop those coroutines and
 * restore the offsets through InitialPosition.
 */
using UnityEngine;
using System.Collections;

public class Npc : MonoBehaviour {

	/// <summary>
	/// Groups the inspector-assigned clip choices, one array per NPC action; an action with several
	/// entries gets one picked at random each time it fires.
	/// </summary>
	[System.Serializable]
	public class DefaultAnimations{
		public AnimationInfo[] run;
		public AnimationInfo[] runAttack;
		public AnimationInfo[] jump;
		public AnimationInfo[] roll;
		public AnimationInfo[] catchup;
	}

	public Npc.DefaultAnimations npcAnimations;
	public float initialDistanceToPlayer = 5f;
	
	public Animation npcAnimation;

	private CPlayer player;
	private AnimationInfo runInfo;
	private AnimationInfo runAttackInfo;
	private AnimationInfo jumpInfo;
	private AnimationInfo rollInfo;
	private AnimationInfo catchupInfo;

	/// <summary>
	/// Gap kept behind the player along Z; a negative value puts the NPC in front of the player.
	/// </summary>
	private float distanceToPlayer;
	private float xOffset;
	private float yOffset;
	private float yAngleOffset;
	/// <summary>
	/// Extra gap added to distanceToPlayer only while the camera reports CanMovePlayer; 8 at start,
	/// 0 once the run starts, eased back up after a shot cut.
	/// </summary>
	private float tempDistance;

	/// <summary>
	/// Registers each clip with the Animation component under the clip's own name, which is the key
	/// later CrossFade and Play calls use; null entries and entries without a clip are skipped.
	/// </summary>
	void InitializeClips(AnimationInfo[] aInfos){
		foreach(AnimationInfo aInfo in aInfos){
			if(aInfo != null && aInfo.clip != null){
				npcAnimation.AddClip(aInfo.clip, aInfo.clip.name);
				// A speed of 0 is treated as unset and rewritten to 1 on the shared AnimationInfo
				// itself, so the clip still plays at normal rate.
				if(aInfo.speed == 0){
					aInfo.speed = 1;
				}
				npcAnimation[aInfo.clip.name].speed = aInfo.speed;
			}
		}
	}

	/// <summary>
	/// Random.Range with ints excludes the upper bound, so a 3-entry array yields index 0, 1 or 2;
	/// an empty array or a null entry returns a new AnimationInfo, and callers check clip for null
	/// before playing.
	/// </summary>
	AnimationInfo GetRandomAnimationInfo(AnimationInfo[] aInfos){
		AnimationInfo aInfo = new AnimationInfo();
		if(aInfos.Length > 0){	
			int index = Random.Range(0, aInfos.Length);
			if(aInfos[index] != null){
				aInfo = aInfos[index];
			}
		}
		return aInfo;
	}

	void InitializeAnimations(){
		InitializeClips(npcAnimations.run);
		InitializeClips(npcAnimations.runAttack);
		InitializeClips(npcAnimations.jump);
		InitializeClips(npcAnimations.roll);
		InitializeClips(npcAnimations.catchup);
	}

	/// <summary>
	/// Puts every offset back to its starting value; called on enable, revive and reset, after any
	/// coroutine that drives these fields has been stopped.
	/// </summary>
	public void InitialPosition(){
		xOffset = 0;
		yOffset = 0;
		distanceToPlayer = initialDistanceToPlayer;
		yAngleOffset = 0;
		tempDistance = 8;
	}

	/// <summary>
	/// Clips must be registered before any handler below cross-fades by name, so
	/// InitializeAnimations runs before the subscriptions.
	/// </summary>
	void OnEnable(){
		InitializeAnimations();
		player = CPlayer.Instance;
		player.OnLanding += OnLanding;
		player.OnJump += OnJump;
		player.OnRoll += OnRoll;
		player.OnBeingArrested += OnCatchup;
		player.OnResetNpc += OnReset;
		player.OnRunStart += OnRunStart;
		Revive.Instance.OnRevive += OnRevive;
		CameraController.Instance.OnCompleteShotCut += OnCompleteShotCut;
		InitialPosition();
	}

	/// <summary>
	/// Removes the same handlers from the player cached in OnEnable, so a disabled NPC no longer
	/// reacts to those events.
	/// </summary>
	void OnDisable(){
		player.OnLanding -= OnLanding;
		player.OnJump -= OnJump;
		player.OnRoll -= OnRoll;
		player.OnBeingArrested -= OnCatchup;
		player.OnResetNpc -= OnReset;
		player.OnRunStart -= OnRunStart;
		Revive.Instance.OnRevive -= OnRevive;
		CameraController.Instance.OnCompleteShotCut -= OnCompleteShotCut;
	}

	void FixedUpdate(){
		float xPos = player.transform.position.x + xOffset;
		float yPos = player.transform.position.y + yOffset;
		// Example: distanceToPlayer 5 with tempDistance 8 while CanMovePlayer is true puts the NPC
		// 13 units behind the player on Z; once the run starts it sits 5 units behind.
		float zOffset = distanceToPlayer;
		if(CameraController.Instance.CanMovePlayer){
			zOffset = distanceToPlayer + tempDistance;
		}
		float zPos = player.transform.position.z - zOffset;
		transform.localPosition = new Vector3(xPos, yPos, zPos);
		float yAngle = player.transform.eulerAngles.y + yAngleOffset;
		// Only yaw follows the player, plus yAngleOffset; the NPC's own X and Z angles are kept.
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, yAngle, transform.eulerAngles.z);
	}

	void OnRunStart(){
		runAttackInfo = GetRandomAnimationInfo(npcAnimations.runAttack);
		if(runAttackInfo.clip != null){
			npcAnimation.CrossFade(runAttackInfo.clip.name);
		}
		// Drops the extra gap in one step, so the NPC snaps to its chase distance as the run
		// begins.
		tempDistance = 0;
	}
	
	void OnCompleteShotCut(){
		runInfo = GetRandomAnimationInfo(npcAnimations.run);
		if(runInfo.clip != null){
			npcAnimation.CrossFade(runInfo.clip.name);
		}
		StartCoroutine(BackupCoroutine());
	}

	/// <summary>
	/// Eases tempDistance from 0 to 8 over two seconds; after 1 second rate is 0.5 and the gap is
	/// 4. The loop stops once 2 seconds have passed, so the last value written comes from the final
	/// frame before that.
	/// </summary>
	IEnumerator BackupCoroutine(){
		float startTime = Time.time;
		while(Time.time - startTime < 2){
			float rate = (Time.time - startTime) / 2;
			tempDistance = Mathf.Lerp(0, 8, rate);
			yield return null;
		}
		yield return null;	
	}

	void OnLanding(Transform characterTransform){
		runInfo = GetRandomAnimationInfo(npcAnimations.run);
		if(runInfo.clip != null){
			npcAnimation.CrossFade(runInfo.clip.name);
		}
	}

	void OnJump(){
		jumpInfo = GetRandomAnimationInfo(npcAnimations.jump);
		if(jumpInfo.clip != null){
			npcAnimation.CrossFade(jumpInfo.clip.name, 0.05f);
		}
	}

	/// <summary>
	/// The very short fade times for jump and roll make these clips take over almost at once.
	/// </summary>
	void OnRoll(){
		rollInfo = GetRandomAnimationInfo(npcAnimations.roll);
		if(rollInfo.clip != null){
			npcAnimation.CrossFade(rollInfo.clip.name, 0.02f);
		}
	}

	void OnCatchup(){
		StartCoroutine(CatchupCoroutine());
	}

	void OnRevive(){
		// Stopping coroutines first keeps a running backup or catch tween from overwriting the
		// offsets InitialPosition restores.
		StopAllCoroutines();
		InitialPosition();
	}

	void OnReset(){
		StopAllCoroutines();
		InitialPosition();
		// OnLanding ignores its transform argument, so null only serves to fade back to a run
		// clip.
		OnLanding(null);
	}

	/// <summary>
	/// The distance tween is started without waiting, so it runs alongside the one-second sideways
	/// tween; then the yaw turns to -90 over half a second, and only then is the catch clip played.
	/// </summary>
	IEnumerator CatchupCoroutine(){
		// Captures the current gap so the tween starts from where the NPC is now and ends at 7.5
		// units in front of the player.
		float distanceFrom = distanceToPlayer;
		StartCoroutine(pTween.To(1f, delegate(float t){
			distanceToPlayer = Mathf.SmoothStep(distanceFrom, -7.5f, t);
		}));
		yield return StartCoroutine(pTween.To(1f, delegate(float t) {
			xOffset = Mathf.SmoothStep(0, 1f, t);
		}));
		yield return StartCoroutine(pTween.To(0.5f, delegate(float t) {
			yAngleOffset = Mathf.SmoothStep(0, -90, t);
		}));
		// Stopping all clips before Play means the catch clip starts without blending from the
		// run.
		npcAnimation.Stop();
		catchupInfo = GetRandomAnimationInfo(npcAnimations.catchup);
		if(catchupInfo.clip != null){
			npcAnimation.Play(catchupInfo.clip.name);
		}
		yield return null;
	}

}
