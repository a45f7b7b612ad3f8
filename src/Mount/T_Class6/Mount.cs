/*
 * Drives a mount model's animations while the player rides it. InitializeAnimations adds every
 * mount clip to mountAnimation and, when given a PlayerAnimation, swaps the player's current
 * animation sets for the ones configured here; UnInitializeAnimations asks the player to
 * initialize its own animations again. While enabled, the component listens to CPlayer's movement
 * events, and each handler picks one clip at random from the matching array and plays it or
 * crossfades to it, often queuing a run clip to follow. BindPlayerToMountPoint and
 * UnbindPlayerFromMount move the player model onto the mount and back.
 */
using System;
using UnityEngine;

public class Mount : MonoBehaviour
{
	/// <summary>
	/// Each action has an array of candidate clips, and one entry is drawn at random every time
	/// that action fires. Serializable lets the arrays be edited in the Inspector.
	/// </summary>
	[Serializable]
	public class DefaultAnimations
	{
		public AnimationInfo[] run;

		public AnimationInfo[] jump;

		public AnimationInfo[] stepBackJump;

		public AnimationInfo[] roll;

		public AnimationInfo[] dash;

		public AnimationInfo[] fly;

		public AnimationInfo[] fall;

		public AnimationInfo[] landing;

		public AnimationInfo[] dodgeLeft;

		public AnimationInfo[] dodgeRight;

		public AnimationInfo[] stumble;

		public AnimationInfo[] die;
	}

	/// <summary>
	/// Parent transform the player model is attached to while riding.
	/// </summary>
	public Transform mountPoint;

	/// <summary>
	/// mountAnimations are played on mountAnimation. playerAnimations go to the rider's
	/// PlayerAnimation and replace its current sets.
	/// </summary>
	public DefaultAnimations mountAnimations;

	public DefaultAnimations playerAnimations;

	public Animation mountAnimation;

	/// <summary>
	/// Kept so UnbindPlayerFromMount knows which model to move back. It stays null if the player
	/// was never bound, and then unbinding does nothing.
	/// </summary>
	private Transform curPlayerModel;

	private CPlayer player;

	/// <summary>
	/// Each Info field holds the last clip picked for its action. It is read only inside the
	/// handler that picked it.
	/// </summary>
	private AnimationInfo runInfo;

	private AnimationInfo jumpInfo;

	private AnimationInfo stepBackJumpInfo;

	private AnimationInfo rollInfo;

	private AnimationInfo dashInfo;

	private AnimationInfo flyInfo;

	private AnimationInfo fallInfo;

	private AnimationInfo landInfo;

	private AnimationInfo dodgeInfo;

	private AnimationInfo stumbleInfo;

	private AnimationInfo dieInfo;

	/// <summary>
	/// Only the local position is zeroed. Reparenting keeps the model's world rotation, so its
	/// rotation is not reset to the mount point's.
	/// </summary>
	public void BindPlayerToMountPoint()
	{
		curPlayerModel = PlayerModifier.Instance.CurModel;
		curPlayerModel.parent = mountPoint;
		curPlayerModel.localPosition = Vector3.zero;
	}

	public void UnbindPlayerFromMount()
	{
		if (curPlayerModel != null)
		{
			curPlayerModel.parent = MountController.Instance.playerParent;
			curPlayerModel.localPosition = Vector3.zero;
		}
	}

	/// <summary>
	/// Speed 0 counts as unset: it is changed to 1 and written back into the AnimationInfo itself,
	/// so the later runInfo.speed read in CrossFadeAnimationQueued also sees 1. Null entries and
	/// entries without a clip are skipped, but a null array throws in the foreach.
	/// </summary>
	private void InitializeClips(AnimationInfo[] aInfos)
	{
		foreach (AnimationInfo animationInfo in aInfos)
		{
			if (animationInfo != null && (bool)animationInfo.clip)
			{
				mountAnimation.AddClip(animationInfo.clip, animationInfo.clip.name);
				if (animationInfo.speed == 0f)
				{
					animationInfo.speed = 1f;
				}
				mountAnimation[animationInfo.clip.name].speed = animationInfo.speed;
			}
		}
	}

	/// <summary>
	/// Random.Range with ints excludes the upper bound, so 3 entries give an index of 0, 1 or 2. An
	/// empty array or a null slot yields a new AnimationInfo instead of null, and a null slot is
	/// not retried. With [clipA, null], about half the calls play nothing, which is why every
	/// caller checks clip before playing.
	/// </summary>
	private AnimationInfo GetRandomAnimationInfo(AnimationInfo[] aInfos)
	{
		AnimationInfo result = new AnimationInfo();
		if (aInfos.Length > 0)
		{
			int randomIndex = UnityEngine.Random.Range(0, aInfos.Length);
			if (aInfos[randomIndex] != null)
			{
				result = aInfos[randomIndex];
			}
		}
		return result;
	}

	/// <summary>
	/// All twelve mount sets must be added before any handler crossfades by clip name. The player
	/// side is optional: each curAnimations set is replaced by whatever pAnimation.InitializeClips
	/// returns for the matching playerAnimations array.
	/// </summary>
	public void InitializeAnimations(PlayerAnimation pAnimation)
	{
		InitializeClips(mountAnimations.run);
		InitializeClips(mountAnimations.jump);
		InitializeClips(mountAnimations.stepBackJump);
		InitializeClips(mountAnimations.roll);
		InitializeClips(mountAnimations.dash);
		InitializeClips(mountAnimations.fly);
		InitializeClips(mountAnimations.fall);
		InitializeClips(mountAnimations.landing);
		InitializeClips(mountAnimations.dodgeLeft);
		InitializeClips(mountAnimations.dodgeRight);
		InitializeClips(mountAnimations.stumble);
		InitializeClips(mountAnimations.die);
		if (pAnimation != null)
		{
			pAnimation.curAnimations.run = pAnimation.InitializeClips(playerAnimations.run);
			pAnimation.curAnimations.jump = pAnimation.InitializeClips(playerAnimations.jump);
			pAnimation.curAnimations.stepBackJump = pAnimation.InitializeClips(playerAnimations.stepBackJump);
			pAnimation.curAnimations.roll = pAnimation.InitializeClips(playerAnimations.roll);
			pAnimation.curAnimations.dash = pAnimation.InitializeClips(playerAnimations.dash);
			pAnimation.curAnimations.fly = pAnimation.InitializeClips(playerAnimations.fly);
			pAnimation.curAnimations.fall = pAnimation.InitializeClips(playerAnimations.fall);
			pAnimation.curAnimations.landing = pAnimation.InitializeClips(playerAnimations.landing);
			pAnimation.curAnimations.dodgeLeft = pAnimation.InitializeClips(playerAnimations.dodgeLeft);
			pAnimation.curAnimations.dodgeRight = pAnimation.InitializeClips(playerAnimations.dodgeRight);
			pAnimation.curAnimations.stumble = pAnimation.InitializeClips(playerAnimations.stumble);
			pAnimation.curAnimations.die = pAnimation.InitializeClips(playerAnimations.die);
		}
	}

	/// <summary>
	/// Only the player side is undone. Clips added to mountAnimation stay there.
	/// </summary>
	public void UnInitializeAnimations(PlayerAnimation pAnimation)
	{
		if (pAnimation != null)
		{
			pAnimation.InitializeAnimations();
		}
	}

	/// <summary>
	/// The player is cached so OnDisable removes the handlers from the same instance. OnDisable
	/// therefore relies on OnEnable having run first.
	/// </summary>
	private void OnEnable()
	{
		player = CPlayer.Instance;
		player.OnRun += OnRun;
		player.OnChangeTrack += OnChangeTrack;
		player.OnJump += OnJump;
		player.OnStepBackJump += OnStepBackJump;
		player.OnRoll += OnRoll;
		player.OnDash += OnDash;
		player.OnFly += OnFly;
		player.OnFall += OnFall;
		player.OnLanding += OnLanding;
		player.OnStumble += OnStumble;
		player.OnDie += OnDie;
	}

	private void OnDisable()
	{
		player.OnRun -= OnRun;
		player.OnChangeTrack -= OnChangeTrack;
		player.OnJump -= OnJump;
		player.OnStepBackJump -= OnStepBackJump;
		player.OnRoll -= OnRoll;
		player.OnDash -= OnDash;
		player.OnFly -= OnFly;
		player.OnFall -= OnFall;
		player.OnLanding -= OnLanding;
		player.OnStumble -= OnStumble;
		player.OnDie -= OnDie;
	}

	public void OnRun()
	{
		runInfo = GetRandomAnimationInfo(mountAnimations.run);
		if ((bool)runInfo.clip)
		{
			mountAnimation.CrossFade(runInfo.clip.name);
		}
	}

	/// <summary>
	/// The dodge plays only on the ground, and any direction other than Left uses dodgeRight. A run
	/// clip is still queued whenever the player is not jumping, even if no dodge played.
	/// </summary>
	private void OnChangeTrack(OnChangeTrackDirection direction)
	{
		if (player.characterController.isGrounded)
		{
			dodgeInfo = ((direction != OnChangeTrackDirection.Left) ? GetRandomAnimationInfo(mountAnimations.dodgeRight) : GetRandomAnimationInfo(mountAnimations.dodgeLeft));
			if ((bool)dodgeInfo.clip)
			{
				// Stopping first makes a repeated dodge restart from its beginning instead of
				// blending into itself.
				if (mountAnimation.IsPlaying(dodgeInfo.clip.name))
				{
					mountAnimation.Stop();
				}
				mountAnimation.CrossFade(dodgeInfo.clip.name, 0.02f);
			}
		}
		if (!player.IsJumping)
		{
			runInfo = GetRandomAnimationInfo(mountAnimations.run);
			if ((bool)runInfo.clip)
			{
				CrossFadeAnimationQueued(runInfo.clip.name, 0.02f, runInfo.speed);
			}
		}
	}

	private void OnJump()
	{
		jumpInfo = GetRandomAnimationInfo(mountAnimations.jump);
		if ((bool)jumpInfo.clip)
		{
			mountAnimation.CrossFade(jumpInfo.clip.name, 0.05f);
		}
	}

	private void OnStepBackJump()
	{
		stepBackJumpInfo = GetRandomAnimationInfo(mountAnimations.stepBackJump);
		if ((bool)stepBackJumpInfo.clip)
		{
			mountAnimation.CrossFade(stepBackJumpInfo.clip.name, 0.05f);
		}
	}

	private void OnRoll()
	{
		rollInfo = GetRandomAnimationInfo(mountAnimations.roll);
		if ((bool)rollInfo.clip)
		{
			mountAnimation.CrossFade(rollInfo.clip.name, 0.02f);
		}
	}

	private void OnDash()
	{
		dashInfo = GetRandomAnimationInfo(mountAnimations.dash);
		if ((bool)dashInfo.clip)
		{
			mountAnimation.CrossFade(dashInfo.clip.name, 0.02f);
		}
	}

	private void OnFly()
	{
		flyInfo = GetRandomAnimationInfo(mountAnimations.fly);
		if ((bool)flyInfo.clip)
		{
			mountAnimation.CrossFade(flyInfo.clip.name, 0.02f);
		}
	}

	/// <summary>
	/// Skipped while rolling so a fall does not override the roll. The longer 0.2 fade softens the
	/// change into the fall pose.
	/// </summary>
	private void OnFall()
	{
		if (!player.IsRolling)
		{
			fallInfo = GetRandomAnimationInfo(mountAnimations.fall);
			if ((bool)fallInfo.clip)
			{
				mountAnimation.CrossFade(fallInfo.clip.name, 0.2f);
			}
		}
	}

	/// <summary>
	/// The landing clip plays, and run is queued to follow it once it ends.
	/// </summary>
	private void OnLanding(Transform characterTransform)
	{
		if (!CPlayer.Instance.IsRolling)
		{
			landInfo = GetRandomAnimationInfo(mountAnimations.landing);
			runInfo = GetRandomAnimationInfo(mountAnimations.run);
			if ((bool)landInfo.clip)
			{
				mountAnimation.CrossFade(landInfo.clip.name, 0.05f);
			}
			if ((bool)runInfo.clip)
			{
				CrossFadeAnimationQueued(runInfo.clip.name, 0.2f, runInfo.speed);
			}
		}
	}

	/// <summary>
	/// Three outcomes. A side hit blends into stumble and then run, unless jumping. A center hit
	/// low blends into stumble with a slow 0.5 run return. A center hit at middle or upper height
	/// plays die and stops this component's coroutines. Any other non-side hit snaps to stumble
	/// with no fade and then queues run.
	/// </summary>
	private void OnStumble(StumbleType stumbleType, StumbleHorizontalHit horizontalHit, StumbleVerticalHit verticalHit, string colliderName)
	{
		stumbleInfo = GetRandomAnimationInfo(mountAnimations.stumble);
		runInfo = GetRandomAnimationInfo(mountAnimations.run);
		dieInfo = GetRandomAnimationInfo(mountAnimations.die);
		if (stumbleType == StumbleType.Side)
		{
			if ((bool)stumbleInfo.clip)
			{
				mountAnimation.CrossFade(stumbleInfo.clip.name, 0.2f);
			}
			if (!CPlayer.Instance.IsJumping && (bool)runInfo.clip)
			{
				CrossFadeAnimationQueued(runInfo.clip.name, 0.02f, runInfo.speed);
			}
		}
		else if (horizontalHit == StumbleHorizontalHit.Center)
		{
			if (verticalHit == StumbleVerticalHit.Lower)
			{
				if ((bool)stumbleInfo.clip)
				{
					mountAnimation.CrossFade(stumbleInfo.clip.name, 0.05f);
				}
				if ((bool)runInfo.clip)
				{
					CrossFadeAnimationQueued(runInfo.clip.name, 0.5f, runInfo.speed);
				}
			}
			else
			{
				if (verticalHit == StumbleVerticalHit.Middle)
				{
					if ((bool)dieInfo.clip)
					{
						mountAnimation.CrossFade(dieInfo.clip.name, 0.07f);
					}
				}
				else if (verticalHit == StumbleVerticalHit.Upper && (bool)dieInfo.clip)
				{
					mountAnimation.CrossFade(dieInfo.clip.name, 0.07f);
				}
				// This runs for every non-Lower center hit, including vertical values that play no
				// die clip.
				StopAllCoroutines();
			}
		}
		else
		{
			if ((bool)stumbleInfo.clip)
			{
				mountAnimation.Play(stumbleInfo.clip.name);
			}
			if ((bool)runInfo.clip)
			{
				CrossFadeAnimationQueued(runInfo.clip.name, 0f, runInfo.speed);
			}
		}
	}

	/// <summary>
	/// Stopping everything first keeps the die clip from blending with any running or queued run
	/// clip.
	/// </summary>
	public void OnDie()
	{
		mountAnimation.Stop();
		dieInfo = GetRandomAnimationInfo(mountAnimations.die);
		if ((bool)dieInfo.clip)
		{
			mountAnimation.Play(dieInfo.clip.name);
		}
	}

	private void CrossFadeAnimation(string animationName, float fadeLength, float curSpeed)
	{
		mountAnimation[animationName].speed = curSpeed;
		mountAnimation.CrossFade(animationName, fadeLength);
	}

	/// <summary>
	/// The speed is set on the state returned by CrossFadeQueued, which is the one that will play,
	/// rather than on mountAnimation[animationName].
	/// </summary>
	private void CrossFadeAnimationQueued(string animationName, float fadeLength, float curSpeed)
	{
		AnimationState animationState = mountAnimation.CrossFadeQueued(animationName, fadeLength);
		animationState.speed = curSpeed;
	}
}
