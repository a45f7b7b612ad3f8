/*
 * Drives a legacy Animation component from player gameplay events, choosing a random clip variant
 * for each action. OnEnable calls Initialize, which registers the clips from defaultAnimations on
 * characterAnimation, fills curAnimations, and subscribes handlers to events on CPlayer, Revive
 * and MountController; OnDisable removes those subscriptions. Handlers pick a variant with
 * GetRandomAnimationInfo, cross-fade to it, and often queue the run clip to follow. Roll, dash,
 * fly and wipe-out run as coroutines. Handlers such as OnRoll, OnDash, OnDie and OnRevive call
 * StopAllCoroutines first, so they cancel any running sequence, including its pending EndRoll or
 * EndDash call.
 */
using System;
using System.Collections;
using UnityEngine;

public class PlayerAnimation : MonoBehaviour
{
	/// <summary>
	/// Per-action sets of clip variants, editable in the inspector; each array may hold several
	/// AnimationInfo entries, and one is picked at random whenever the action plays.
	/// </summary>
	[Serializable]
	public class AnimationClips
	{
		public AnimationInfo[] idle;

		public AnimationInfo[] run;

		public AnimationInfo[] jump;

		public AnimationInfo[] stepBackJump;

		public AnimationInfo[] fall;

		public AnimationInfo[] landing;

		public AnimationInfo[] dodgeLeft;

		public AnimationInfo[] dodgeRight;

		public AnimationInfo[] roll;

		public AnimationInfo[] dash;

		public AnimationInfo[] fly;

		public AnimationInfo[] die;

		public AnimationInfo[] hitMid;

		public AnimationInfo[] hitUpper;

		public AnimationInfo[] hitLower;

		public AnimationInfo[] hitMoving;

		public AnimationInfo[] stumble;

		public AnimationInfo[] stumbleDeath;

		public AnimationInfo[] stumbleLeftSide;

		public AnimationInfo[] stumbleRightSide;

		public AnimationInfo[] victory;

		public AnimationInfo[] fail;
	}

	/// <summary>
	/// Inspector configuration; InitializeAnimations registers these clips and stores the same
	/// arrays in curAnimations.
	/// </summary>
	public AnimationClips defaultAnimations;

	public Animation characterAnimation;

	/// <summary>
	/// Filled at runtime by InitializeAnimations. Only sixteen of the twenty-two arrays are copied;
	/// hitMid, hitUpper, hitLower, stumbleDeath, stumbleLeftSide and stumbleRightSide stay null
	/// here, so passing them to GetRandomAnimationInfo would throw.
	/// </summary>
	[HideInInspector]
	public AnimationClips curAnimations;

	/// <summary>
	/// Each of these fields holds the last variant picked for its action. Handlers overwrite the
	/// field before using it, so it only carries the current choice to the following lines or
	/// coroutine.
	/// </summary>
	private AnimationInfo idleInfo;

	private AnimationInfo runInfo;

	private AnimationInfo jumpInfo;

	private AnimationInfo stepBackJumpInfo;

	private AnimationInfo fallInfo;

	private AnimationInfo rollInfo;

	private AnimationInfo dashInfo;

	private AnimationInfo flyInfo;

	private AnimationInfo landInfo;

	private AnimationInfo dodgeInfo;

	private AnimationInfo stumbleInfo;

	private AnimationInfo dieInfo;

	private AnimationInfo hitMovingInfo;

	private AnimationInfo victoryInfo;

	private AnimationInfo failInfo;

	/// <summary>
	/// Removes each clip found on the component by iterating its AnimationStates.
	/// </summary>
	private void ClearAnimations()
	{
		foreach (AnimationState item in characterAnimation)
		{
			characterAnimation.RemoveClip(item.clip);
		}
	}

	/// <summary>
	/// Registers each non-null clip under its own name; null slots are skipped.
	/// </summary>
	private void InitializeClips(AnimationClip[] clips)
	{
		for (int i = 0; i < clips.Length; i++)
		{
			AnimationClip animationClip = clips[i];
			if (animationClip != null)
			{
				characterAnimation.AddClip(animationClip, animationClip.name);
			}
		}
	}

	/// <summary>
	/// Registers each usable entry's clip under the clip's name and applies the entry's speed to
	/// that state. A speed of 0 is treated as unset and rewritten to 1 in the entry itself, so
	/// speeds {0, 1.5} become {1, 1.5}. The same array is returned, so the change is visible
	/// through both defaultAnimations and curAnimations. A null array throws.
	/// </summary>
	public AnimationInfo[] InitializeClips(AnimationInfo[] aInfos)
	{
		foreach (AnimationInfo animationInfo in aInfos)
		{
			if (animationInfo != null && animationInfo.clip != null)
			{
				characterAnimation.AddClip(animationInfo.clip, animationInfo.clip.name);
				if (animationInfo.speed == 0f)
				{
					animationInfo.speed = 1f;
				}
				characterAnimation[animationInfo.clip.name].speed = animationInfo.speed;
			}
		}
		return aInfos;
	}

	/// <summary>
	/// Returns the name of a random clip. If the array is empty or the picked slot is null, it
	/// returns an empty string; a null slot is not retried.
	/// </summary>
	private string GetRandomAnimation(AnimationClip[] clips)
	{
		string result = string.Empty;
		if (clips.Length > 0)
		{
			int num = UnityEngine.Random.Range(0, clips.Length);
			if (clips[num] != null)
			{
				result = clips[num].name;
			}
		}
		return result;
	}

	/// <summary>
	/// Random.Range with int bounds excludes the maximum, so a 3-entry array yields index 0, 1 or
	/// 2. An empty array or a null pick returns a fresh AnimationInfo instead, which callers guard
	/// with their clip null check.
	/// </summary>
	private AnimationInfo GetRandomAnimationInfo(AnimationInfo[] aInfos)
	{
		AnimationInfo result = new AnimationInfo();
		if (aInfos.Length > 0)
		{
			int num = UnityEngine.Random.Range(0, aInfos.Length);
			if (aInfos[num] != null)
			{
				result = aInfos[num];
			}
		}
		return result;
	}

	/// <summary>
	/// Each call adds the clips to characterAnimation again and replaces curAnimations; it runs on
	/// every OnEnable.
	/// </summary>
	public void InitializeAnimations()
	{
		curAnimations = new AnimationClips();
		curAnimations.die = InitializeClips(defaultAnimations.die);
		curAnimations.stumble = InitializeClips(defaultAnimations.stumble);
		curAnimations.hitMoving = InitializeClips(defaultAnimations.hitMoving);
		curAnimations.idle = InitializeClips(defaultAnimations.idle);
		curAnimations.run = InitializeClips(defaultAnimations.run);
		curAnimations.landing = InitializeClips(defaultAnimations.landing);
		curAnimations.jump = InitializeClips(defaultAnimations.jump);
		curAnimations.stepBackJump = InitializeClips(defaultAnimations.stepBackJump);
		curAnimations.fall = InitializeClips(defaultAnimations.fall);
		curAnimations.roll = InitializeClips(defaultAnimations.roll);
		curAnimations.dash = InitializeClips(defaultAnimations.dash);
		curAnimations.fly = InitializeClips(defaultAnimations.fly);
		curAnimations.dodgeLeft = InitializeClips(defaultAnimations.dodgeLeft);
		curAnimations.dodgeRight = InitializeClips(defaultAnimations.dodgeRight);
		curAnimations.victory = InitializeClips(defaultAnimations.victory);
		curAnimations.fail = InitializeClips(defaultAnimations.fail);
	}

	/// <summary>
	/// This must run before any handler fires, because the handlers read curAnimations. The
	/// subscriptions assume all three singletons already exist, and OnDisable undoes each one.
	/// </summary>
	public void Initialize()
	{
		InitializeAnimations();
		CPlayer.Instance.OnBeforeRun += OnBeforeRun;
		CPlayer.Instance.OnRun += OnRun;
		CPlayer.Instance.OnChangeTrack += OnChangeTrack;
		CPlayer.Instance.OnJump += OnJump;
		CPlayer.Instance.OnStepBackJump += OnStepBackJump;
		CPlayer.Instance.OnFall += OnFall;
		CPlayer.Instance.OnRoll += OnRoll;
		CPlayer.Instance.OnDash += OnDash;
		CPlayer.Instance.OnFly += OnFly;
		CPlayer.Instance.OnLanding += OnLanding;
		CPlayer.Instance.On_Stumble += On_Stumble;
		CPlayer.Instance.OnWipeOut += OnWipeOut;
		CPlayer.Instance.OnDie += OnDie;
		Revive.Instance.OnRevive += OnRevive;
		Revive.Instance.OnSwitchToRunning += OnSwitchToRunning;
		CPlayer.Instance.OnBeingArrested += OnBeingArrested;
		CPlayer.Instance.OnVictory += OnVictory;
		MountController.Instance.OnDestroyMount += OnDestroyMount;
	}

	/// <summary>
	/// Starts on an idle variant right after subscribing, so the character is animated before the
	/// first gameplay event arrives.
	/// </summary>
	private void OnEnable()
	{
		Initialize();
		OnIdle();
	}

	/// <summary>
	/// Each singleton is null-checked before unsubscribing, so disabling still works after one of
	/// them is gone.
	/// </summary>
	private void OnDisable()
	{
		if (CPlayer.Instance != null)
		{
			CPlayer.Instance.OnBeforeRun -= OnBeforeRun;
			CPlayer.Instance.OnRun -= OnRun;
			CPlayer.Instance.OnChangeTrack -= OnChangeTrack;
			CPlayer.Instance.OnJump -= OnJump;
			CPlayer.Instance.OnStepBackJump -= OnStepBackJump;
			CPlayer.Instance.OnFall -= OnFall;
			CPlayer.Instance.OnRoll -= OnRoll;
			CPlayer.Instance.OnDash -= OnDash;
			CPlayer.Instance.OnFly -= OnFly;
			CPlayer.Instance.OnLanding -= OnLanding;
			CPlayer.Instance.On_Stumble -= On_Stumble;
			CPlayer.Instance.OnWipeOut -= OnWipeOut;
			CPlayer.Instance.OnDie -= OnDie;
			CPlayer.Instance.OnBeingArrested -= OnBeingArrested;
			CPlayer.Instance.OnVictory -= OnVictory;
		}
		if (Revive.Instance != null)
		{
			Revive.Instance.OnRevive -= OnRevive;
			Revive.Instance.OnSwitchToRunning -= OnSwitchToRunning;
		}
		if (MountController.Instance != null)
		{
			MountController.Instance.OnDestroyMount -= OnDestroyMount;
		}
	}

	public void OnIdle()
	{
		idleInfo = GetRandomAnimationInfo(curAnimations.idle);
		if (idleInfo.clip != null)
		{
			characterAnimation.CrossFade(idleInfo.clip.name, 0.05f);
		}
	}

	public void OnBeforeRun()
	{
		idleInfo = GetRandomAnimationInfo(curAnimations.idle);
		if (idleInfo.clip != null)
		{
			characterAnimation.CrossFade(idleInfo.clip.name, 0.05f);
		}
	}

	public void OnSwitchToRunning()
	{
	}

	/// <summary>
	/// Uses CrossFade's default fade length, unlike the short explicit fades elsewhere.
	/// </summary>
	public void OnRun()
	{
		runInfo = GetRandomAnimationInfo(curAnimations.run);
		if (runInfo.clip != null)
		{
			characterAnimation.CrossFade(runInfo.clip.name);
		}
	}

	/// <summary>
	/// After a mount is destroyed, this picks jump, fall or run to match the player's current
	/// state. On the ground it switches to run with Play, with no fade, and shows the running ash
	/// effect again.
	/// </summary>
	private void OnDestroyMount()
	{
		if (CPlayer.Instance.IsJumping)
		{
			jumpInfo = GetRandomAnimationInfo(curAnimations.jump);
			if (jumpInfo.clip != null)
			{
				characterAnimation.CrossFade(jumpInfo.clip.name);
			}
		}
		else if (CPlayer.Instance.IsFalling)
		{
			fallInfo = GetRandomAnimationInfo(curAnimations.fall);
			if (fallInfo.clip != null)
			{
				characterAnimation.CrossFade(fallInfo.clip.name);
			}
		}
		else
		{
			runInfo = GetRandomAnimationInfo(curAnimations.run);
			if (runInfo.clip != null)
			{
				characterAnimation.Play(runInfo.clip.name);
			}
			RunAshEffect.Instance.ShowEffect();
		}
	}

	/// <summary>
	/// A dodge only plays while grounded. If the chosen dodge clip is already playing, every clip
	/// is stopped so the new cross-fade restarts it rather than continuing the old one.
	/// </summary>
	public void OnChangeTrack(OnChangeTrackDirection direction)
	{
		RunAshEffect.Instance.HideEffect();
		if (CPlayer.Instance.characterController.isGrounded)
		{
			dodgeInfo = ((direction != OnChangeTrackDirection.Left) ? GetRandomAnimationInfo(curAnimations.dodgeRight) : GetRandomAnimationInfo(curAnimations.dodgeLeft));
			if (dodgeInfo.clip != null)
			{
				if (characterAnimation.IsPlaying(dodgeInfo.clip.name))
				{
					characterAnimation.Stop();
				}
				characterAnimation.CrossFade(dodgeInfo.clip.name, 0.02f);
			}
		}
		// When the player is not jumping, run is queued after the dodge at its configured speed,
		// so the character returns to running once the dodge ends.
		if (!CPlayer.Instance.IsJumping)
		{
			runInfo = GetRandomAnimationInfo(curAnimations.run);
			if (runInfo.clip != null)
			{
				CrossFadeAnimationQueued(runInfo.clip.name, 0.02f, runInfo.speed);
			}
		}
	}

	public void OnJump()
	{
		RunAshEffect.Instance.HideEffect();
		jumpInfo = GetRandomAnimationInfo(curAnimations.jump);
		if (jumpInfo.clip != null)
		{
			characterAnimation.CrossFade(jumpInfo.clip.name, 0.05f);
		}
	}

	private void OnStepBackJump()
	{
		stepBackJumpInfo = GetRandomAnimationInfo(curAnimations.stepBackJump);
		if (stepBackJumpInfo.clip != null)
		{
			characterAnimation.CrossFade(stepBackJumpInfo.clip.name);
		}
	}

	/// <summary>
	/// Stops any leftover roll, dash or wipe-out coroutine and snaps straight into a jump clip
	/// without fading.
	/// </summary>
	private void OnRevive()
	{
		StopAllCoroutines();
		jumpInfo = GetRandomAnimationInfo(curAnimations.jump);
		characterAnimation.Stop();
		if (jumpInfo.clip != null)
		{
			characterAnimation.Play(jumpInfo.clip.name);
		}
	}

	/// <summary>
	/// Roll and dash coroutines choose their own follow-up clip, so the fall clip is skipped while
	/// either is active.
	/// </summary>
	public void OnFall()
	{
		RunAshEffect.Instance.HideEffect();
		if (!CPlayer.Instance.IsRolling && !CPlayer.Instance.IsDashing)
		{
			fallInfo = GetRandomAnimationInfo(curAnimations.fall);
			if (fallInfo.clip != null)
			{
				characterAnimation.CrossFade(fallInfo.clip.name, 0.2f);
			}
		}
	}

	/// <summary>
	/// Stopping every clip and coroutine first means a new roll cancels any roll, dash or fly still
	/// in progress.
	/// </summary>
	public void OnRoll()
	{
		characterAnimation.Stop();
		StopAllCoroutines();
		StartCoroutine(OnRollPlayAnimation());
	}

	/// <summary>
	/// Both variants are picked up front. The roll lasts scrollTime seconds of game time from the
	/// shared config, not the clip's length. For example, with scrollTime 0.6 the roll holds for at
	/// least 0.6 s, checked once per frame, before fading to run and calling EndRoll.
	/// </summary>
	private IEnumerator OnRollPlayAnimation()
	{
		rollInfo = GetRandomAnimationInfo(curAnimations.roll);
		runInfo = GetRandomAnimationInfo(curAnimations.run);
		float endTime = Time.time + Service.instance.f_getConstLoad().scrollTime;
		if (rollInfo.clip != null)
		{
			characterAnimation.CrossFade(rollInfo.clip.name, 0.1f);
		}
		while (Time.time < endTime)
		{
			yield return null;
		}
		if (runInfo.clip != null)
		{
			characterAnimation.CrossFade(runInfo.clip.name, 0.2f);
		}
		CPlayer.Instance.EndRoll();
	}

	private void OnDash()
	{
		characterAnimation.Stop();
		StopAllCoroutines();
		StartCoroutine(OnDashPlayAnimation());
	}

	/// <summary>
	/// Waits for the dash clip's length, and falls back to collisionTime only when no dash clip was
	/// picked. The length is the clip's unscaled length, so a 0.8 s clip played at speed 2 still
	/// waits 0.8 s.
	/// </summary>
	private IEnumerator OnDashPlayAnimation()
	{
		dashInfo = GetRandomAnimationInfo(curAnimations.dash);
		runInfo = GetRandomAnimationInfo(curAnimations.run);
		fallInfo = GetRandomAnimationInfo(curAnimations.fall);
		float lastTime = Service.instance.f_getConstLoad().collisionTime;
		if (dashInfo.clip != null)
		{
			lastTime = characterAnimation[dashInfo.clip.name].length;
		}
		if (dashInfo.clip != null)
		{
			characterAnimation.CrossFade(dashInfo.clip.name, 0.1f);
		}
		yield return new WaitForSeconds(lastTime);
		// EndDash runs before IsFalling is checked, so the follow-up clip reflects the player's
		// state after the dash ends.
		CPlayer.Instance.EndDash();
		if (CPlayer.Instance.IsFalling)
		{
			if (fallInfo.clip != null)
			{
				characterAnimation.CrossFade(fallInfo.clip.name, 0.2f);
			}
		}
		else if (runInfo.clip != null)
		{
			characterAnimation.CrossFade(runInfo.clip.name, 0.2f);
		}
	}

	private void OnFly()
	{
		characterAnimation.Stop();
		StopAllCoroutines();
		StartCoroutine(OnFlyPlayAnimation());
	}

	/// <summary>
	/// Uses the same timing and follow-up as the dash coroutine, with the fly clip instead, and
	/// also finishes by calling EndDash.
	/// </summary>
	private IEnumerator OnFlyPlayAnimation()
	{
		flyInfo = GetRandomAnimationInfo(curAnimations.fly);
		runInfo = GetRandomAnimationInfo(curAnimations.run);
		fallInfo = GetRandomAnimationInfo(curAnimations.fall);
		float lastTime = Service.instance.f_getConstLoad().collisionTime;
		if (flyInfo.clip != null)
		{
			lastTime = characterAnimation[flyInfo.clip.name].length;
		}
		if (flyInfo.clip != null)
		{
			characterAnimation.CrossFade(flyInfo.clip.name, 0.1f);
		}
		yield return new WaitForSeconds(lastTime);
		CPlayer.Instance.EndDash();
		if (CPlayer.Instance.IsFalling)
		{
			if (fallInfo.clip != null)
			{
				characterAnimation.CrossFade(fallInfo.clip.name, 0.2f);
			}
		}
		else if (runInfo.clip != null)
		{
			characterAnimation.CrossFade(runInfo.clip.name, 0.2f);
		}
	}

	/// <summary>
	/// During a roll or dash the landing clip is skipped, but the ash effect still shows. Otherwise
	/// the landing clip plays and run is queued behind it.
	/// </summary>
	private void OnLanding(Transform characterTransform)
	{
		if (!CPlayer.Instance.IsRolling && !CPlayer.Instance.IsDashing)
		{
			landInfo = GetRandomAnimationInfo(curAnimations.landing);
			runInfo = GetRandomAnimationInfo(curAnimations.run);
			if (landInfo.clip != null)
			{
				characterAnimation.CrossFade(landInfo.clip.name, 0.05f);
			}
			if (runInfo.clip != null)
			{
				CrossFadeAnimationQueued(runInfo.clip.name, 0.2f, runInfo.speed);
			}
		}
		RunAshEffect.Instance.ShowEffect();
	}

	/// <summary>
	/// After the stumble, run is queued with a longer 0.5 s fade so the stumble blends out slowly.
	/// </summary>
	private void On_Stumble()
	{
		stumbleInfo = GetRandomAnimationInfo(curAnimations.stumble);
		runInfo = GetRandomAnimationInfo(curAnimations.run);
		if (stumbleInfo.clip != null)
		{
			characterAnimation.CrossFade(stumbleInfo.clip.name, 0.05f);
		}
		if (runInfo.clip != null)
		{
			CrossFadeAnimationQueued(runInfo.clip.name, 0.5f, runInfo.speed);
		}
	}

	/// <summary>
	/// Applies gravity once per frame until the character controller reports grounded; the first
	/// grounded check is logged.
	/// </summary>
	private IEnumerator SettleDown()
	{
		Logcat.Log(CPlayer.Instance.characterController.isGrounded);
		while (!CPlayer.Instance.characterController.isGrounded)
		{
			CPlayer.Instance.MoveWithGravity();
			yield return null;
		}
	}

	/// <summary>
	/// Plays a die variant at its configured speed with no fade, after stopping every coroutine and
	/// clip.
	/// </summary>
	private void OnBeingArrested()
	{
		StopAllCoroutines();
		characterAnimation.Stop();
		dieInfo = GetRandomAnimationInfo(curAnimations.die);
		if (dieInfo.clip != null)
		{
			CrossFadeAnimation(dieInfo.clip.name, 0f, dieInfo.speed);
		}
		RunAshEffect.Instance.HideEffect();
	}

	/// <summary>
	/// Unlike OnWipeOut, this does not stop the camera follow or the current clips before the hit
	/// clip plays.
	/// </summary>
	public void OnHitByTrain()
	{
		StopAllCoroutines();
		hitMovingInfo = GetRandomAnimationInfo(curAnimations.hitMoving);
		if (hitMovingInfo.clip != null)
		{
			characterAnimation.Play(hitMovingInfo.clip.name);
		}
		StartCoroutine(WipeOut());
	}

	/// <summary>
	/// Camera follow is stopped first, so WipeOut moves the player toward a fixed camera position.
	/// </summary>
	private void OnWipeOut()
	{
		StopAllCoroutines();
		characterAnimation.Stop();
		CameraController.Instance.StopFollow();
		hitMovingInfo = GetRandomAnimationInfo(curAnimations.hitMoving);
		if (hitMovingInfo.clip != null)
		{
			CrossFadeAnimation(hitMovingInfo.clip.name, 0f, hitMovingInfo.speed);
		}
		StartCoroutine(WipeOut());
	}

	/// <summary>
	/// Both target positions come from the camera position read at the start. The first tween moves
	/// the player over 0.5 s to the camera's x and y, 2 units further along z, using the tween's t
	/// as the Lerp factor. After a camera shake and a 0.5 s pause, a 1 s tween drops the player to
	/// y 0.7 at that same x and z.
	/// </summary>
	private IEnumerator WipeOut()
	{
		Vector3 currentPos = CPlayer.Instance.transform.position;
		Vector3 targetPos = CameraController.Instance.transform.position;
		yield return StartCoroutine(pTween.To(0.5f, delegate(float t)
		{
			CPlayer.Instance.transform.position = Vector3.Lerp(currentPos, new Vector3(targetPos.x, targetPos.y, targetPos.z + 2f), t);
		}));
		CameraController.Instance.WipeOutShake();
		yield return new WaitForSeconds(0.5f);
		// Re-read so the second tween starts from where the first one left the player.
		currentPos = CPlayer.Instance.transform.position;
		// Started without a yield, so this coroutine ends on the next frame while the tween keeps
		// running on its own.
		StartCoroutine(pTween.To(1f, delegate(float t)
		{
			CPlayer.Instance.transform.position = Vector3.Lerp(currentPos, new Vector3(targetPos.x, 0.7f, targetPos.z + 2f), t);
		}));
		yield return null;
	}

	public void OnDie()
	{
		StopAllCoroutines();
		characterAnimation.Stop();
		dieInfo = GetRandomAnimationInfo(curAnimations.die);
		if (dieInfo.clip != null)
		{
			characterAnimation.Play(dieInfo.clip.name);
		}
	}

	public void OnVictory()
	{
		StopAllCoroutines();
		characterAnimation.Stop();
		victoryInfo = GetRandomAnimationInfo(curAnimations.victory);
		if (victoryInfo.clip != null)
		{
			characterAnimation.Play(victoryInfo.clip.name);
		}
		RunAshEffect.Instance.HideEffect();
	}

	/// <summary>
	/// Returns the victory clip's length in seconds, not adjusted for speed, so callers can wait
	/// for it; returns 0 when no victory clip exists. PlayMode.StopAll ends other clips as the fade
	/// starts.
	/// </summary>
	public float OnVictoryOnce()
	{
		float result = 0f;
		StopAllCoroutines();
		victoryInfo = GetRandomAnimationInfo(curAnimations.victory);
		if (victoryInfo.clip != null)
		{
			result = victoryInfo.clip.length;
			characterAnimation.CrossFade(victoryInfo.clip.name, 0.02f, PlayMode.StopAll);
		}
		return result;
	}

	/// <summary>
	/// The fail clip plays once, then idle is queued to follow it.
	/// </summary>
	public void OnFail()
	{
		StopAllCoroutines();
		characterAnimation.Stop();
		failInfo = GetRandomAnimationInfo(curAnimations.fail);
		idleInfo = GetRandomAnimationInfo(curAnimations.idle);
		if (failInfo.clip != null)
		{
			characterAnimation.CrossFade(failInfo.clip.name);
		}
		if (idleInfo.clip != null)
		{
			characterAnimation.CrossFadeQueued(idleInfo.clip.name, 0.02f);
		}
	}

	/// <summary>
	/// Sets the speed on the clip's main state, so that speed persists for later plays of the same
	/// clip.
	/// </summary>
	private void CrossFadeAnimation(string animationName, float fadeLength, float curSpeed)
	{
		characterAnimation[animationName].speed = curSpeed;
		characterAnimation.CrossFade(animationName, fadeLength);
	}

	/// <summary>
	/// CrossFadeQueued returns the state that will play, so the speed is applied to that queued
	/// instance.
	/// </summary>
	private void CrossFadeAnimationQueued(string animationName, float fadeLength, float curSpeed)
	{
		AnimationState animationState = characterAnimation.CrossFadeQueued(animationName, fadeLength);
		animationState.speed = curSpeed;
	}
}
