/*
 * Moves the runner character and turns gameplay calls into events. The character's speed, lane and
 * vertical motion live here, and a FixedUpdate step applies them along the track. Awake registers
 * the singleton and enters IDLE. Initialize must run once to wire collider callbacks and the
 * collider-shrink handler. ReStart resets each run and leaves movement stopped until StartMove or
 * ResumMoving clears stopMoving. From then on, each physics step applies gravity, moves forward by
 * the summed speeds at the lateral x that lane-change coroutines tween, and replays a buffered
 * jump. Obstacle contacts are classified by impact side, resolved through Service, and fanned out
 * as score, arrest, wipe-out and victory events.
 */
using PathologicalGames;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CPlayer : MonoBehaviour
{
	/// <summary>
	/// Each delegate types one of the events below. Every event is raised only through its matching
	/// Notify method, which first checks that someone has subscribed.
	/// </summary>
	public delegate void OnBeforeRunDelegate();
	public delegate void OnRunStartDelegate();
	public delegate void OnRunDelegate();
	public delegate void OnJumpDelegate();
	public delegate void OnStepBackJumpDelegate();
	public delegate void OnLandingDelegate(Transform characterTransform);
	public delegate void OnFallDelegate();
	public delegate void OnRollDelegate();
	public delegate void OnDashDelegate();
	public delegate void OnFlyDelegate();
	public delegate void OnChangeTrackDelegate(OnChangeTrackDirection direction);
	public delegate void OnChangeTrackCompleteDelegate();
	public delegate void OnStumbleDelegate(StumbleType stumbleType, StumbleHorizontalHit horizontalHit, StumbleVerticalHit verticalHit, string colliderName);
	public delegate void On_StumbleDelegate();
	public delegate void OnHitByTrainDelegate();
	public delegate void OnBeingArrestedDelegate();
	public delegate void OnWipeOutDelegate();
	public delegate void OnDieDelegate();
	public delegate void OnVictoryDelegate();
	public delegate void OnResumeMoveDelegate(InputMove inputMove);
	public delegate void OnUpdateScoreDelegate(enumChangedAttribute changeAttribute, Vo_CallBackChange theVo, GameObject sender,string itemID,bool playAnim);
	public delegate void OnFirstHitDelegate(string objId, string collisionDegree);
	public delegate void OnResetNpcDelegate();

	/// <summary>
	/// Some Notify methods play a sound before the subscriber check, so the sound is heard even
	/// when nobody listens. NotifyOn_Stumble is the exception: it returns before its sound while a
	/// protective state is active.
	/// </summary>
	public event OnBeforeRunDelegate OnBeforeRun;
	public event OnRunStartDelegate OnRunStart;
	public event OnRunDelegate OnRun;
	public event OnJumpDelegate OnJump;
	public event OnStepBackJumpDelegate OnStepBackJump;
	public event OnLandingDelegate OnLanding;
	public event OnFallDelegate OnFall;
	public event OnRollDelegate OnRoll;
	public event OnDashDelegate OnDash;
	public event OnFlyDelegate OnFly;
	public event On_StumbleDelegate On_Stumble;
	public event OnChangeTrackDelegate OnChangeTrack;
	public event OnChangeTrackCompleteDelegate OnChangeTrackComplete;
	public event OnStumbleDelegate OnStumble;
	public event OnHitByTrainDelegate OnHitByTrain;
	public event OnBeingArrestedDelegate OnBeingArrested;
	public event OnWipeOutDelegate OnWipeOut;
	public event OnDieDelegate OnDie;
	public event OnVictoryDelegate OnVictory;
	public event OnResumeMoveDelegate OnResumeMove;
	public event OnUpdateScoreDelegate OnUpdateScore;
	public event OnFirstHitDelegate OnFirstHit;
	public event OnResetNpcDelegate OnResetNpc;

	/// <summary>
	/// These are bonuses on top of currentSpeed and are stored through addSprintSpeed. A ground
	/// Dash adds 9, and the airborne fly branch of Dash adds 18.
	/// </summary>
	public const float dashSpeed = 9f;
	public const float dashSpeedinSky = 18f;

	public float colliderTrackWidth = 3.0f;
	/// <summary>
	/// SetInfo overwrites these three from the stage data. ReStart and Initialize start
	/// currentSpeed at minRunSpeed, so a SetInfo call takes effect on the next reset.
	/// </summary>
	public float minRunSpeed = 5.0f;
	public float maxRunSpeed = 10.0f;
	public float accelerationTime = 60.0f;
	public float gravity = 30.0f;
	public float jumpHeightNormal = 20.0f;
	public float jumpHeightSuperJump = 40.0f;
	/// <summary>
	/// Signed vertical velocity, with positive meaning up. ApplyGravity lowers it every step, and
	/// MoveForward turns it into movement. Once it drops below verticalFallSpeedLimit while
	/// airborne and not rolling, the fall state starts.
	/// </summary>
	public float verticalSpeed = 5.0f;
	public float verticalFallSpeedLimit = -1.0f;

	/// <summary>
	/// Seconds after Roll before a Rolling poll calls EndRoll.
	/// </summary>
	public float rollingTime = 1.0f;

	/// <summary>
	/// Seconds per whole lane of travel. The lane tween scales it by the remaining lane distance,
	/// and the bounce-back after a side hit uses it as well.
	/// </summary>
	public float trackDuration = 0.2f;

	public CharacterController characterController;
	public CapsuleCollider characterCollider;

	[HideInInspector]
	public OnTriggerObject characterColliderTrigger;

	[HideInInspector]
	public float jumpHeight;

	/// <summary>
	/// Lateral coordinate in track space, written by the lane-change tween and read by MoveForward.
	/// z is the forward distance, re-read from the transform after every move so that blocked
	/// motion is reflected.
	/// </summary>
	[HideInInspector]
	public float x;
	public float z;
	private float lastZ;

	[HideInInspector]
	public int trackIndex;
	private int initialTrackIndex = 1;

	[HideInInspector]
	public float startRollingTime = 0.0f;

	/// <summary>
	/// Roll adds this component as a holder and EndRoll removes it. The OnChange handler registered
	/// in Initialize shrinks or restores both colliders when the flag flips.
	/// </summary>
	private VariableBool squeezeCollider = new VariableBool();

	private static CPlayer _instance;

	/// <summary>
	/// The active state component. SetState disables the previous one before switching.
	/// </summary>
	private CPlayerState m_State;

	private Hashtable id2SoundID;

	public float currentSpeed = 0.0f;

	/// <summary>
	/// MoveForward uses currentSpeed + addSpeed + addSprintSpeed as the forward speed for each
	/// step.
	/// </summary>
	private float addSpeed = 0.0f;
	private float addSprintSpeed = 0.0f;

	private float startTime = 0.0f;

	private bool isJumping = false;
	private bool isRolling = false;
	private bool isFalling = false;
	private bool isStumbling = false;
	private bool isDashing = false;

	/// <summary>
	/// While true, ApplyGravity returns early, so verticalSpeed holds its value and the character
	/// keeps its height.
	/// </summary>
	private bool isSprint = false;

	/// <summary>
	/// Set when Jump is pressed while descending with no jump available. CheckInAirJump replays
	/// that jump on the first grounded step.
	/// </summary>
	private bool inAirJump = false;

	//adjust collider and controller size according to squeeze state
	private Vector3 characterControllerCenter;
	private float characterControllerHeight;
	private Vector3 characterColliderCenter;
	private float characterColliderHeight;

	/// <summary>
	/// A new lane change counts from trackIndexTarget, not trackIndex. A change issued mid-tween
	/// therefore steps from the lane being headed to. trackIndexPosition is the fractional lane
	/// position during the tween and gives the remaining distance.
	/// </summary>
	private int trackIndexTarget = 0;
	private float trackIndexPosition = 0.0f;
	[HideInInspector]
	public int trackMovement = 0;
	private int trackMovementNext = 0;

	[HideInInspector]
	public float sameLaneTimeStamp = float.MinValue;

	/// <summary>
	/// Set when a change targets a lane below 0 or at or beyond Track.Instance.numberOfTracks.
	/// Cleared by a change to a lane inside that range.
	/// </summary>
	private bool isStumbleSide = false;

	/// <summary>
	/// Height captured in Initialize. ReStart places the controller back at this height.
	/// </summary>
	private float startY = 0.0f;

	/// <summary>
	/// Set by a ground jump and cleared on landing, so only a jump that started on the ground can
	/// be followed by one double jump.
	/// </summary>
	private bool canDoubleJump = false;

	/// <summary>
	/// FixedUpdate does nothing while this is true. It starts true, ReStart sets it, and StartMove,
	/// ResumMoving and OnRevive clear it.
	/// </summary>
	private bool stopMoving = true;

	//data for camera
	public Vector3 cameraOffset = new Vector3(0.0f, 33.0f, -33.0f);
	public float cameraOffsetSmoothDuration = 0.5f;
	public Transform characterTransform;
	public Transform characterCameraTransform;
	public CharacterCamera characterCamera;
	public SmoothCamera smoothCamera;
	public Curve offsetDeltaCurve;
	new public float smoothCameraXDuration = 0.05f;
	public float ySmoothDuration = 0.1f;
	public float cameraAimOffset = 20.0f;

	/// <summary>
	/// Updated by FixedUpdate after every grounded step.
	/// </summary>
	public float lastGroundedY = 0.0f;

	public float tunnelStartZ = 0.0f;

	public Transform root;

	public bool IsInsideSubway = true;
	public float subwayMaxY = 4.0f;

	private GameObject lastDestroiedObstacle;
    public bool IsStumbling
    {
        get { return isStumbling; }
        set { isStumbling = value; }
    }

    public bool IsFalling
    {
        get { return isFalling; }
        set { isFalling = value; }
    }

    public bool IsJumping
    {
        get { return isJumping; }
        set { isJumping = value; }
    }

    public bool IsRolling
    {
        get { return isRolling; }
        set { isRolling = value; }
    }

    public bool IsDashing
    {
        get { return isDashing; }
        set { isDashing = value; }
    }

    public bool IsSprinting {
        get { return isSprint;}
        set { isSprint=value;}
    }

	/// <summary>
	/// Returns the shared instance itself, so callers can add and remove their own holders.
	/// </summary>
	public VariableBool SqueezeCollider
	{
		get { return squeezeCollider; }
	}
	
	/// <summary>
	/// Awake normally assigns the instance. The scene search is a fallback for access before Awake,
	/// or after the object is destroyed, since Unity's overloaded == treats a destroyed object as
	/// null.
	/// </summary>
	public static CPlayer Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance =
					FindObjectOfType(typeof(CPlayer)) as CPlayer;
			}

			return _instance;
		}
	}
	
	private void OnEnable()
	{
	}

	/// <summary>
	/// A null argument leaves the current speeds unchanged.
	/// </summary>
	public void SetInfo(Vo_CallBackChange voChange)
	{
		if (null==voChange)
		{
			return;
		}
		minRunSpeed = voChange.stage.nitialSpeed;
		maxRunSpeed = voChange.stage.maximumSpeed;
		accelerationTime = voChange.stage.accelerationTime;
	}
	

	/// <summary>
	/// Resets the motion state for a new run. It puts the character back on the initial lane at z 0
	/// and height startY, with movement stopped until StartMove. startY comes from Initialize, so
	/// Initialize must have run first.
	/// </summary>
	public void ReStart()
	{
		startTime = 0.0f;

		currentSpeed = minRunSpeed;

		addSpeed = 0.0f;
		addSprintSpeed = 0.0f;
		verticalSpeed = 0.0f;
		Vo_CallBackChange voChange=CGame.instance.m_PlayingParams.mp_VoChangeOnPlaying;

		inAirJump = false;

		isJumping = false;
		isRolling = false;
		isDashing = false;
		isSprint = false;

		stopMoving = true;

		trackIndex = initialTrackIndex;
		trackIndexTarget = initialTrackIndex;
		// Starting the fractional position on the whole lane number makes the first tween cover
		// exactly one lane for a one-step move.
		trackIndexPosition = (float)trackIndex;
		x = Track.Instance.GetTrackX(trackIndex);
		z = 0.0f;
		lastZ = 0.0f;

		if (characterController == null)
		{
			characterController = GetComponent<CharacterController>();
		}

		// Only x and z come from the track position. The height is forced back to startY.
		Vector3 pos = Track.Instance.GetPosition(x, z);
		characterController.transform.position = new Vector3(pos.x, startY, pos.z);

		trackMovement = 0;
		trackMovementNext = 0;

		isStumbleSide = false;

		// Drops any roll holder left from the previous run.
		squeezeCollider.Clear();

		SetState(CPlayerState.ENUMPLAYERSTATE.IDLE);

		CameraController.Instance.ResetShotCut();
	}

	/// <summary>
	/// Loads jumpHeight and wires the collider, squeeze and revive callbacks. Every call adds
	/// another set of subscriptions, so repeated calls make the handlers run more than once.
	/// </summary>
	public void Initialize()
	{
		Vo_ConstLoad constLoadVo = Service.instance.f_getConstLoad();
		jumpHeight = constLoadVo.jumpHeight;
		canDoubleJump = true;
		
		Vo_PlayerInfo voPlayerInfo = Service.instance.p_getPlayerInfo().voPlayerInfo;
		currentSpeed = minRunSpeed;

		addSpeed = 0.0f;
		addSprintSpeed = 0.0f;
		verticalSpeed = 0.0f;

		inAirJump = false;

		isJumping = false;
		isRolling = false;
		isDashing = false;
		isSprint = false;

		stopMoving = true;

		trackIndex = initialTrackIndex;
		trackIndexTarget = initialTrackIndex;
		trackIndexPosition = (float)trackIndex;
		x = Track.Instance.GetTrackX(trackIndex);
		z = 0.0f;
		lastZ = 0.0f;

		trackMovement = 0;
		trackMovementNext = 0;

		isStumbleSide = false;

		squeezeCollider.Clear();


		startY = characterController.transform.position.y;

		if (characterController == null)
		{
			characterController = GetComponent<CharacterController>();
		}

		//We do collision with our own algorithms
		characterController.detectCollisions = false;

		// The character collider must carry an OnTriggerObject, or the subscriptions that follow
		// throw.
		characterColliderTrigger = characterCollider.GetComponent<OnTriggerObject>();

		characterColliderTrigger.OnEnter += OnCharacterColliderEnter;
		characterColliderTrigger.OnExit += OnCharacterColliderExit;

		// The unsqueezed sizes are captured here, before any squeeze can happen, so the false
		// branch of the OnChange handler can restore them exactly.
		characterControllerCenter = characterController.center;
		characterControllerHeight = characterController.height;

		characterColliderCenter = characterCollider.center;
		characterColliderHeight = characterCollider.height;

		// When squeezed, the controller is set to height 0.4 with centre y -0.3, and the trigger
		// collider to height 0.6 with centre y -0.12. Both keep the collider's original z centre.
		squeezeCollider.OnChange += (bool squeeze) => {
			if (squeeze)
			{
				characterController.height = 0.4f;
				characterController.center = new Vector3 (0, -0.3f, characterColliderCenter.z);

				characterCollider.height = 0.6f;
				characterCollider.center = new Vector3 (0, -0.12f, characterColliderCenter.z);
			}
			else
			{
				characterController.center = characterControllerCenter;
				characterController.height = characterControllerHeight;

				characterCollider.center = characterColliderCenter;
				characterCollider.height = characterColliderHeight;
			}
		};

		Revive.Instance.OnRevive += OnRevive;

		PlayerModifier.Instance.ChangeModel(Service.instance.p_getPlayerBasic().voPlayerInfo.currRoleId);
	}

	/// <summary>
	/// Relaunches the player as a full upward jump from where they stand. It clears lane moves,
	/// roll holds and sprint or dash bonuses and resumes movement. isJumping is set so that
	/// ApplyGravity treats the next grounding as a normal landing.
	/// </summary>
	public void OnRevive()
	{
		trackMovement = 0;
		trackMovementNext = 0;

		squeezeCollider.Clear();

		inAirJump = false;

		isJumping = true;
		isFalling = false;
		isRolling = false;
		isDashing = false;

		stopMoving = false;

		isSprint = false;
		ChangeSprintSpeed(0.0f);

		ChangeDashSpeed(0.0f);

		verticalSpeed = Instance.CalculateJumpVerticalSpeed(jumpHeight);
		NotifyOnJump();
	}

	public CPlayerState state { get {return m_State;} }
	
	/// <summary>
	/// Throws if no state has been set yet. Awake sets IDLE, so this only matters before Awake.
	/// </summary>
	public CPlayerState.ENUMPLAYERSTATE stateEnum {
		get
		{
			return m_State.m_StateEnum;
		}
	}
	
	/// <summary>
	/// Exits and disables the old state, then finds or adds the component for the new value on this
	/// GameObject. It binds the player and the enum, enables the component and calls stateEnter.
	/// The components are reused across swaps, so their fields persist between visits. Setting the
	/// current state again runs exit and then enter on the same component.
	/// </summary>
	public void SetState( CPlayerState.ENUMPLAYERSTATE newStateEnum )
	{
		if( null != m_State )
		{
			m_State.stateExit();
			m_State.enabled = false;
		}
		
		switch( newStateEnum )
		{
		case CPlayerState.ENUMPLAYERSTATE.IDLE:
		
			m_State = this.gameObject.GetComponent<CPlayerStateIdle>();
			
			if ( null == m_State )

				m_State = this.gameObject.AddComponent<CPlayerStateIdle>();
			m_State.m_Player = this;
			m_State.m_StateEnum = newStateEnum;
			if( !m_State.enabled )
				m_State.enabled = true;
			break;

		case CPlayerState.ENUMPLAYERSTATE.BEGIN:
			
			m_State = this.gameObject.GetComponent<CPlayerStateBegin>();
			
			if ( null == m_State )
				m_State = this.gameObject.AddComponent<CPlayerStateBegin>();
			
			m_State.m_Player = this;
			m_State.m_StateEnum = newStateEnum;
			
			if( !m_State.enabled )
				m_State.enabled = true;
			
			break;

		case CPlayerState.ENUMPLAYERSTATE.RUNNING:
			
			m_State = this.gameObject.GetComponent<CPlayerStateRunning>();
			
			if ( null == m_State )
				m_State = this.gameObject.AddComponent<CPlayerStateRunning>();
			
			m_State.m_Player = this;
			m_State.m_StateEnum = newStateEnum;
			
			if( !m_State.enabled )
				m_State.enabled = true;
			
			break;

		case CPlayerState.ENUMPLAYERSTATE.DIE:
			
			m_State = this.gameObject.GetComponent<CPlayerStateDie>();
			
			if ( null == m_State )
				m_State = this.gameObject.AddComponent<CPlayerStateDie>();
			
			m_State.m_Player = this;
			m_State.m_StateEnum = newStateEnum;
			
			if( !m_State.enabled )
				m_State.enabled = true;
			
			break;

		case CPlayerState.ENUMPLAYERSTATE.FALLING:
			
			m_State = this.gameObject.GetComponent<CPlayerStateFalling>();
			
			if ( null == m_State )
				m_State = this.gameObject.AddComponent<CPlayerStateFalling>();
			
			m_State.m_Player = this;
			m_State.m_StateEnum = newStateEnum;
			
			if( !m_State.enabled )
				m_State.enabled = true;
			
			break;

		case CPlayerState.ENUMPLAYERSTATE.HIDE:
			
			m_State = this.gameObject.GetComponent<CPlayerStateHide>();
			
			if ( null == m_State )
				m_State = this.gameObject.AddComponent<CPlayerStateHide>();
			
			m_State.m_Player = this;
			m_State.m_StateEnum = newStateEnum;
			
			if( !m_State.enabled )
				m_State.enabled = true;
			
			break;

		case CPlayerState.ENUMPLAYERSTATE.VICTORY:
			
			m_State = this.gameObject.GetComponent<CplayerStateVictory>();
			
			if ( null == m_State )
				m_State = this.gameObject.AddComponent<CplayerStateVictory>();
			
			m_State.m_Player = this;
			m_State.m_StateEnum = newStateEnum;
			
			if( !m_State.enabled )
				m_State.enabled = true;
			
			break;
		case CPlayerState.ENUMPLAYERSTATE.GUIDE:
			m_State = this.gameObject.GetComponent<CPlayerStateGuide>();
			
			if ( null == m_State )
				m_State = this.gameObject.AddComponent<CPlayerStateGuide>();
			
			m_State.m_Player = this;
			m_State.m_StateEnum = newStateEnum;
			
			if( !m_State.enabled )
				m_State.enabled = true;
			break;

		default:
			break;
		}
		m_State.stateEnter ();
	}
    /// <summary>
    /// Picks up any state component already on the object so that SetState can run its stateExit
    /// before IDLE is entered.
    /// </summary>
    private void Awake()
    {
        characterTransform = transform;
        _instance = this;

		m_State = this.gameObject.GetComponent<CPlayerState>();
		SetState( CPlayerState.ENUMPLAYERSTATE.IDLE );
    }

	private void Start()
	{
		startTime = 0.0f;
	}
	
	/// <summary>
	/// Order matters here. ApplyGravity updates verticalSpeed and the landing flags from the
	/// previous move's grounded result, MoveForward applies the motion, and CheckInAirJump then
	/// sees the fresh grounded result.
	/// </summary>
	private void FixedUpdate()
	{
		if (stopMoving)
			return;

		ApplyGravity();
		MoveForward();
		CheckInAirJump();

		if(characterController.isGrounded)
		{
			
			lastGroundedY = transform.position.y;
		}
	}

	/// <summary>
	/// A step in a different direction from the running one, including the first step when nothing
	/// runs, restarts the change at once. A repeat in the same direction is queued, and repeated
	/// calls only overwrite that one queued step.
	/// </summary>
	public void ChangeTrack(int movement, float duration)
	{
		sameLaneTimeStamp = Time.time;

		if (trackMovement != movement)
		{
			ForceChangeTrack(movement, duration);
		}
		else
		{
			trackMovementNext = movement;
		}
	}

	/// <summary>
	/// StopAllCoroutines ends every coroutine on this component. That includes the running tween,
	/// its chained follow-up and any Sprint coroutine.
	/// </summary>
	public void ForceChangeTrack(int movement, float duration)
	{
		StopAllCoroutines();
		StartCoroutine(ChangeTrackCoroutine(movement, duration));
	}

	/// <summary>
	/// For example, with the target at lane 1 and the position at 1.0, a move of +1 targets lane 2
	/// with distance 1, so the tween lasts 1 × duration. If a -1 arrives when the position is 1.5,
	/// the new target is 2 - 1 = 1 and the distance is 0.5, so the tween runs half as long from the
	/// current x.
	/// </summary>
	private IEnumerator ChangeTrackCoroutine(int move, float duration)
	{
		trackMovement = move;
		trackMovementNext = 0;

		int newTrackIndex = trackIndexTarget + move;

		float trackChangeIndexDistance = Mathf.Abs((float)newTrackIndex - trackIndexPosition);
		float trackIndexPositionBegin = trackIndexPosition;

		float startX = x;
		float endX = Track.Instance.GetTrackX(newTrackIndex);

		// An out-of-range target plays no tween and sets isStumbleSide. trackIndexTarget keeps its
		// last valid lane.
		if (newTrackIndex >= 0)
		{
			if (newTrackIndex >= Track.Instance.numberOfTracks)
			{
				if (!isStumbleSide)
				{
					isStumbleSide = true;
				}
			}
			else
			{
				
                isStumbleSide = false;

				// Any non-negative step is reported as a move to the right.
				NotifyOnChangeTrack(move >= 0 ? OnChangeTrackDirection.RIGHT : OnChangeTrackDirection.LEFT);

				trackIndexTarget = newTrackIndex;

				//Execute changing track animation;				
					yield return StartCoroutine( pTween.To( trackChangeIndexDistance * duration, (t) =>	{
							trackIndexPosition = Mathf.Lerp(trackIndexPositionBegin, (float)newTrackIndex, t);
							x = Mathf.Lerp(startX, endX, t);
				}) );

				// The ground dust effect only shows when the change ends on the ground in the
				// RUNNING state.
				if (characterController.isGrounded && stateEnum == CPlayerState.ENUMPLAYERSTATE.RUNNING)
				{
					RunAshEffect.Instance.ShowEffect();
				}

				NotifyOnChangeTrackComplete();
			}
			yield return null;
		}
		else
		{
			if (!isStumbleSide)
			{
				isStumbleSide = true;
			}
			yield return null;
		}

		trackIndex = newTrackIndex;
		trackMovement = 0;

		// A queued step starts its own change from the new target once this one has finished.
		if(trackMovementNext != 0)
		{
			StartCoroutine(ChangeTrackCoroutine(trackMovementNext, duration));
		}

		yield return null;
	}

	private void UpdateChangeTrack(float xValue)
	{
		x = xValue;
	}
	
	/// <summary>
	/// Finds where the horizontal overlap of player and obstacle falls across the obstacle's width.
	/// For an obstacle spanning x 0..3 and a player spanning 2..4, the overlap is 2..3 with centre
	/// 2.5, giving a ratio of 0.83, which is Right. Below 0.33 is Left.
	/// </summary>
	public ImpactX GetImpactX(Collider collider)
	{
		Bounds playerBounds = characterCollider.bounds;
		Bounds obsBounds = collider.bounds;

		float x1 = Mathf.Max(playerBounds.min.x, obsBounds.min.x);
		float x2 = Mathf.Min(playerBounds.max.x, obsBounds.max.x);

		float xCenter = (x1 + x2) * 0.5f;

		float ratio = (xCenter - obsBounds.min.x) / obsBounds.size.x;

		if (ratio > 0.66f)
		{
			return ImpactX.Right;
		}
		else if (ratio < 0.33f)
		{
			return ImpactX.Left;
		}

		return ImpactX.Middle;
	}
	
	/// <summary>
	/// Same measure on the vertical axis: an overlap centre in the bottom third is Lower and the
	/// top third is Upper.
	/// </summary>
	public ImpactY GetImpactY(Collider collider)
	{
		Bounds playerBounds = characterCollider.bounds;
		Bounds obsBounds = collider.bounds;
		
		float y1 = Mathf.Max(playerBounds.min.y, obsBounds.min.y);
		float y2 = Mathf.Min(playerBounds.max.y, obsBounds.max.y);
		
		float yCenter = (y1 + y2) * 0.5f;
		
		float ratio = (yCenter - obsBounds.min.y) / obsBounds.size.y;
		
		if (ratio < 0.33f)
		{
			return ImpactY.Lower;
		}
		else if (ratio > 0.66f)
		{
			return ImpactY.Upper;
		}

		return ImpactY.Middle;
	}

	/// <summary>
	/// Uses the player's transform position rather than its collider. For an obstacle spanning z
	/// 10..16, a player z above 14 gives After and below 12 gives Before.
	/// </summary>
	public ImpactZ GetImpactZ(Collider collider)
	{
        Vector3 playerLocalPos = transform.position;
		Bounds obsBounds = collider.bounds;

		if (playerLocalPos.z > obsBounds.max.z - (obsBounds.max.z - obsBounds.min.z) * 0.33f)
		{
			return ImpactZ.After;
		}
		else if (playerLocalPos.z < obsBounds.min.z + (obsBounds.max.z - obsBounds.min.z) * 0.33f)
		{
			return ImpactZ.Before;
		}

		return ImpactZ.Middle;
	}
	

	void OnCharacterColliderExit(Collider collider)
	{
	}

    /// <summary>
    /// Resolves a contact with an obstacle. The impact is classified into a collision code, Service
    /// resolves the collision, and the result is turned into score, death, victory, speed, sound
    /// and effect outcomes.
    /// </summary>
    void OnCharacterColliderEnter(Collider theCollider)
    {
        if (!enabled || stateEnum == CPlayerState.ENUMPLAYERSTATE.DIE)
            return;

		// The code sent to Service starts as "Flip", or "Collide" while dashing. The
		// classification below may replace it with "Hit" or "CNone".
		string code = "Flip";

		// Contacts without obstacle attributes or an IObstacle are ignored entirely.
		CObstacleAttributes obsAttributes = theCollider.gameObject.GetComponentInChildren<CObstacleAttributes> ();
		if (null == obsAttributes)
						return;

		IObstacle ob = obsAttributes.mp_Obs as IObstacle;
		if (null == ob)
						return;

		if (isDashing)
		{
			code = "Collide";
		}

		// A trigger contact skips classification and only shows the coin effect for the Coin tag.
		// It still reaches Service with its default code.
		if (theCollider.isTrigger) 
		{
			if (theCollider.CompareTag ("Coin")) {
				Transform fxSpawnPoint = PlayerModifier.Instance.FXSpawnPoint;
				
				if(fxSpawnPoint==null)
					fxSpawnPoint = characterTransform;
				EffectController.Instance.ShowPickCoinEffect(fxSpawnPoint);
			}
		}
		else if (!GoddessController.Instance.IsShowingGoddess && !ShieldController.Instance.IsInShield
		         && !BloodController.Instance.IsOnBlood && !ComboController.Instance.IsOnCombo) {
						// A destructible object causes a stumble unless the player is dashing. The
						// code is left as it is.
						if (theCollider.gameObject.tag == "Destructible") {
								if (!isDashing) {
										NotifyOn_Stumble ();
								}
						} else {
								ImpactX impactX = GetImpactX (theCollider);
								ImpactY impactY = GetImpactY (theCollider);
								ImpactZ impactZ = GetImpactZ (theCollider);
								Logcat.Log (impactZ + "  " + impactY + "  " + impactX);
								// The direction is +1 when the obstacle centre lies to the
								// player's right. isCorrectDircetion is then true when the current
								// lane step heads toward the obstacle.
								float midX = (theCollider.bounds.min.x + theCollider.bounds.max.x) / 2;
								float playerX = transform.position.x;
								int dircetion;
								if (playerX < midX) {
										dircetion = 1;
								} else if (playerX > midX) {
										dircetion = -1;
								} else {
										dircetion = 0;
								}
								bool isCorrectDircetion = trackMovement == dircetion;
								bool isBehind = characterCollider.bounds.center.z < theCollider.bounds.min.z;
								bool isLeftMove = impactZ == ImpactZ.Before && !isBehind && isCorrectDircetion;
								// A central hit, or one taken while not changing lanes, counts as
								// Hit with a stumble only in the front third of the obstacle. Any
								// other such hit counts as CNone.
								if (impactX == ImpactX.Middle || trackMovement == 0) {
										Logcat.Log (11111111111111111L);
										if (impactZ == ImpactZ.Before) {
												code = "Hit";
												NotifyOn_Stumble();
										} else {
												code = "CNone";
										}
								} else if (impactZ == ImpactZ.Middle || isLeftMove) {
										Logcat.Log (22222222222222222L);
										if (isCorrectDircetion) {
												if (trackMovement != 0) {
														ChangeTrack (-trackMovement, trackDuration);
												}
												if (impactX == ImpactX.Left || impactX == ImpactX.Right) {
														NotifyOn_Stumble ();
												}
										} else {
												code = "CNone";
										}
								} else {
										// The remaining side hits stumble at the front unless the
										// tag is Slope, and count as Hit only when moving toward
										// the obstacle.
										Logcat.Log (33333333333333333L);
										if (impactZ == ImpactZ.Before && !theCollider.CompareTag ("Slope")) {
												if (isCorrectDircetion) {
														code = "Hit";
												}
												NotifyOn_Stumble ();
										} else {
												code = "CNone";
										}
								}
						}
				}
		// A null result from Service ends handling here, so no score or state change follows.
		Vo_CallBackChange vo=Service.instance.c_objectCollision(ob.vo.id,code,false,ob.m_Speed);
				if(vo==null)
						return;
		NotifyOnUpdateScore (enumChangedAttribute.Coins, vo, theCollider.gameObject, ob.vo.id, true);
		NotifyOnUpdateScore(enumChangedAttribute.Car,vo,theCollider.gameObject,ob.vo.id,true);
		NotifyOnUpdateScore(enumChangedAttribute.Tili,vo,theCollider.gameObject,ob.vo.id,true);

		if (vo.result != null)
		{
			// Both the "arrested" and "death" outcomes update the playing parameters before
			// raising their event. The "default" status only acts when it carries a victory.
			switch(vo.result.roleStatus){
			case "arrested"://多次碰撞直接功亏一篑
				CGame.instance.m_PlayingParams.OnPlayerCollision(vo);//update curStage for ui and boss Anger
				NotifyOnBeingArrested();
				break;
			case "death":
				CGame.instance.m_PlayingParams.OnPlayerCollision(vo);//update curStage for ui and boss Anger
				NotifyOnWipeOut();
				break;
			case "default":
				if(vo.result.victory)
				{
					SoundManager.stopMusic ();
					SoundManager.PlaySound("A7");
					NotifyOnVictory();
					SetState(CPlayerState.ENUMPLAYERSTATE.VICTORY);
					NotifyOnUpdateScore (enumChangedAttribute.valuation, vo, theCollider.gameObject, ob.vo.id, true);
				}
				break;
			}
			if(vo.result.isBatter){
				NotifyOnUpdateScore(enumChangedAttribute.Lianji,vo,theCollider.gameObject,ob.vo.id,true);
			}
			
		}

		if (vo != null) 
		{
						// A positive speed from Service replaces the base run speed.
						if (vo.c_speed > 0) {
								ChangeCurSpeed (vo.c_speed);
						}
						if (vo.result != null && vo.result.firstAppear) {
								NotifyOnFirstHit (vo.result.collisionObjId, code);
						}
						// An item whose sound maps to "C15" goes through m_CalcSound15. Every
						// other item with effects, including unmapped ones, plays "C5".
						if (vo.itemEffectChange.Count != 0) {
								//播放碰撞音效
								string soundId = GetSoundIDByItemID (ob.vo.id);
								soundId = soundId.Equals ("C15") ? m_CalcSound15.CalcSound ("C15", 0.5f) : "C5";
								SoundManager.PlaySound (soundId);
						}
						bool showEffect = false;
						foreach (Vo_ItemEffect propertyEffect in vo.itemEffectChange) {
								PropertyController.Instance.ShowPropertyEffect (propertyEffect);
								showEffect = true;
						}
						// Any item effect takes the obstacle out of view. Without effects,
						// o_Disappear equal to 1 plays the wall-hit sound and effect before
						// removing it.
						if (showEffect) {
								obsAttributes.mp_Obs.OutOfView ();
						} else if (vo.o_Disappear == 1) {
								//effect for collide with wall
								SoundManager.PlaySound ("E12");
								EffectController.Instance.ShowBarrierBeHittedEffect (theCollider.transform.position);
								obsAttributes.mp_Obs.OutOfView ();
						}
						
						if (vo.result != null && !vo.result.usingVehicles) {
								MountController.Instance.DestroyMount ();
						}
				}
	}

	/// <summary>
	/// Ignored while sprinting, while dead, or for a missing or inactive obstacle. Otherwise it
	/// launches a full jump and reports the "SteppedBack" code to Service with speed 0. If Service
	/// returns a result, its effects and scores are shown. The item's mapped sound plays in every
	/// case and is empty when the item has no mapping.
	/// </summary>
	public void StepBackJump( CObstacleAttributes _atrs )
    {
		if (isSprint)
			return;

		if (stateEnum == CPlayerState.ENUMPLAYERSTATE.DIE)
			return;

		if (null == _atrs || _atrs.gameObject == null || !_atrs.gameObject.activeSelf)
			return;

		IObstacle ob = _atrs.mp_Obs as IObstacle;
		if (null == ob)
						return;
		Transform fxSpawnPoint = PlayerModifier.Instance.FXSpawnPoint;

		if (fxSpawnPoint == null)
			fxSpawnPoint = characterTransform;

		// effect for stepback jump
		EffectController.Instance.ShowShotEffect(fxSpawnPoint);

        verticalSpeed = CalculateJumpVerticalSpeed(jumpHeight);
        NotifyOnStepBackJump();
        isJumping = true;
        string id = "SteppedBack";
		Vo_CallBackChange vo=Service.instance.c_objectCollision(ob.vo.id,id,false,0);
		if(vo!=null)
		{
			foreach(Vo_ItemEffect propertyEffect in vo.itemEffectChange)
			{
				PropertyController.Instance.ShowPropertyEffect(propertyEffect);
			}

			NotifyOnUpdateScore (enumChangedAttribute.Score, vo, _atrs.gameObject, ob.vo.id, true);
			NotifyOnUpdateScore(enumChangedAttribute.Lianji,vo,_atrs.gameObject,ob.vo.id,true);
		}
		SoundManager.PlaySound(GetSoundIDByItemID (ob.vo.id));
    }

    private void HitByTrainSequence()
    {
        NotifyOnHitByTrain();
    }

    public void Jump()
    {
        // Besides being grounded, a ground jump is allowed while not jumping with verticalSpeed in
        // (-1, 0], which covers the steps where isGrounded flickers.
        bool inVerticalSpeedTuneZone = !isJumping && verticalSpeed <= 0.0f && verticalSpeed > -1.0f;
        
        if (characterController.isGrounded || inVerticalSpeedTuneZone)
        {
            isJumping = true;
            isFalling = false;

            canDoubleJump = true;

			isSprint = false;

            NotifyOnJump();

            verticalSpeed = CalculateJumpVerticalSpeed(jumpHeight);
        }
        else
        {
            // The double jump is spent even when o_twoJump reports errors and gives no lift.
            if (canDoubleJump)
            {
                canDoubleJump = false;

                Vo_CallBackChange doubleJumpVo=Service.instance.o_twoJump();
                if(doubleJumpVo.error.Count==0)
                {
                    verticalSpeed = CalculateJumpVerticalSpeed(jumpHeight);
                    NotifyOnJump();
                }
            }
        }

        // A press that produced no upward speed, such as falling at -5 with the double jump
        // already used, is buffered for CheckInAirJump.
        if (verticalSpeed < 0.0f)
        {
            inAirJump = true;
        }
    }

    /// <summary>
    /// On the ground, Jump takes its ground branch and sets a positive verticalSpeed, so clearing
    /// the flag afterwards cannot drop a new buffer.
    /// </summary>
    public void CheckInAirJump()
    {
        if (characterController.isGrounded && inAirJump)
        {
            Jump();
            inAirJump = false;
        }
    }

    /// <summary>
    /// Shrinks the colliders and pushes the character down at the full jump speed. Rolling must be
    /// polled for the roll to end.
    /// </summary>
    public void Roll()
    {
        startRollingTime = Time.time;
        squeezeCollider.Add(this);
        verticalSpeed = -CalculateJumpVerticalSpeed(jumpHeight);
        isRolling = true;
        NotifyOnRoll();
    }

    /// <summary>
    /// For example, with rollingTime 1 and a roll started at 10.0, the first poll after 11.0 ends
    /// it.
    /// </summary>
    public void Rolling()
    {
        if ((Time.time - startRollingTime > rollingTime) && isRolling)
        {
            EndRoll();
        }
    }

    public void EndRoll()
    {
        squeezeCollider.Remove(this);
        isRolling = false;

    }

    /// <summary>
    /// In the air it becomes a fly, but only if Service allows the active skill and o_flyHit
    /// returns no errors. The fly freezes vertical motion through isSprint and adds 18. On the
    /// ground it adds 9, moves the camera back and sets isDashing. EndDash undoes both branches.
    /// </summary>
    public void Dash()
    {
        if (isJumping || isFalling)
        {
			Vo_CallBackChange vo1=Service.instance.role_useActiveSkills();
			if(vo1.useActiveSkills==false)
			{
				return;
			}

            Vo_CallBackChange vo=Service.instance.o_flyHit();
            if (vo.error.Count == 0)
            {
				isSprint = true;
                verticalSpeed = 0;
                ChangeSprintSpeed(dashSpeedinSky);
				NotifyOnUpdateScore (enumChangedAttribute.Tili, vo, null, string.Empty, false);
                NotifyOnFly();
            }
        }
        else
        {
            ChangeDashSpeed(dashSpeed);
            NotifyOnDash();
            CameraController.Instance.StartMoveBack();
            isDashing = true;
        }
    }

    public void EndDash()
    {
        isDashing = false;
        ChangeSprintSpeed(0.0f);
        ChangeDashSpeed(0.0f);
		isSprint = false;
		CameraController.Instance.EndMoveBack ();
    }

    /// <summary>
    /// Adds 8 to the forward speed and holds the height for one second, then removes both.
    /// </summary>
    IEnumerator Sprint()
    {
        isSprint = true;
        verticalSpeed = 0;
        ChangeSprintSpeed(8.0f);
		yield return new WaitForSeconds(1f);
		ChangeSprintSpeed(0.0f);
        isSprint = false;
        yield return null;
    }

    /// <summary>
    /// Calculate jump vertical speed.
    /// </summary>
    /// <param name="theJumpHeight"></param>
    /// <returns>return the vertical speed when jumping with given height</returns>
    public float CalculateJumpVerticalSpeed(float theJumpHeight)
    {
        // From v² = 2gh. For a jumpHeight of 20 and gravity of 30, the result is sqrt(1200) ≈
        // 34.64.
        return Mathf.Sqrt(2.0f * theJumpHeight * gravity);
    }

    /// <summary>
    /// Jumps the length.
    /// </summary>
    /// <returns>The length.</returns>
    /// <param name="speed">Speed.</param>
    /// <param name="theJumpHeight">The jump height.</param>
    public float JumpLength(float speed, float theJumpHeight)
    {
        // Air time is 2v/g. With the values above, that is 2 × 34.64 / 30 ≈ 2.31 s, so at speed 10
        // the jump covers about 23.1 units.
        return speed * 2.0f * CalculateJumpVerticalSpeed(theJumpHeight) / gravity;
    }

    public float JumpLength()
    {
        return (currentSpeed + addSpeed + addSprintSpeed) * 2.0f * CalculateJumpVerticalSpeed(jumpHeight) / gravity;
    }

    /// <summary>
    /// Time to the apex only, v/g: 1.15 s for the values above.
    /// </summary>
    public float JumpTime()
    {
        return CalculateJumpVerticalSpeed(jumpHeight)/ gravity;
    }

    /// <summary>
    /// Landing is detected from the previous move's grounded result. It clears the jump and fall
    /// flags and the double jump before gravity lowers the speed again. A roll never turns into a
    /// fall.
    /// </summary>
    public void ApplyGravity()
    {
		if (isSprint) return;

        if (verticalSpeed < 0.0f && characterController.isGrounded)
        {
            verticalSpeed = 0.0f;

            if (isJumping || isFalling)
            { 
                isJumping = false;
                isFalling = false;
                canDoubleJump = false;
                NotifyOnLanding();
            }
        }

        verticalSpeed -= gravity * Time.deltaTime;

        if (!characterController.isGrounded
            && !isFalling
            && !isRolling
            && verticalSpeed < verticalFallSpeedLimit)
        {
            isFalling = true;
            NotifyOnFall();
        }
    }

    /// <summary>
    /// Moves the controller downward only: any upward speed is clamped to 0 first. It uses
    /// smoothDeltaTime rather than deltaTime.
    /// </summary>
    public void MoveWithGravity()
    {
        if (characterController.enabled)
        {
            verticalSpeed -= gravity * Time.smoothDeltaTime;

            if (verticalSpeed > 0.0f)
            {
                verticalSpeed = 0.0f;
            }
            Vector3 movement = verticalSpeed * Time.smoothDeltaTime * Vector3.up;

            characterController.Move(movement);
        }
    }

    public void MoveForward()
    {
        Vector3 pos = transform.position;

        // Total forward speed for the step. For example, 10 + 0 + 9 during a ground dash gives 19
        // units per second.
        float newZ = z + (currentSpeed + addSpeed + addSprintSpeed) * Time.deltaTime;

        Vector3 movementVertical = verticalSpeed * Time.deltaTime * Vector3.up;

        Vector3 positionInTrack = Track.Instance.GetPosition(x, newZ);

        // The horizontal step is the difference between the track position at (x, newZ) and the
        // current position with its height zeroed.
        Vector3 playerPosInTrack = new Vector3(pos.x, 0,pos.z);
        
        Vector3 movementHorizontal = positionInTrack - playerPosInTrack;

        if (characterController.enabled)
        {
            characterController.Move(movementVertical + movementHorizontal);
        }
        else
        {
            characterController.transform.position += movementHorizontal;
        }

        z = transform.position.z;

		// A score tick is requested from Service each time z advances by at least one unit past
		// lastZ. From lastZ 0, z 1.3 ticks and the next tick comes at 2.3 or later. Without
		// OnUpdateScore subscribers, no tick is requested and lastZ stays put.
		if (OnUpdateScore != null) 
		{
			if (z - lastZ >= 1) 
			{
				lastZ = z;
				//更新分数
				Vo_CallBackChange vo = Service.instance.td_runInGrid ();
				NotifyOnUpdateScore (enumChangedAttribute.Score, vo, null, null, false);
				
			}

		}
    }

    public void ChangeCurSpeed(float speed)
    {
        currentSpeed = speed;
        // Speeds above 18 also show the speed-up UI on the running window, which is cast to
        // CPlayingWindow.
        if (speed > 18)
        {
            CPlayingWindow window = (CPlayingWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_Running);
            window.ShowJiaSuUI();
        }
    }

    public void ChangeSpeed(float speed)
    {
        addSpeed = speed;
    }

    public void ChangeSprintSpeed(float speed)
    {
        addSprintSpeed = speed;
    }

    public void ChangeDashSpeed(float speed)
    {
        addSprintSpeed = speed;
    }

    /// <summary>
    /// Unlike ResumMoving, this also raises OnRun.
    /// </summary>
    public void StartMove()
    {
        stopMoving = false;
        NotifyOnRun();
    }

    public void StopMove()
    {
        stopMoving = true;
    }

    /// <summary>
    /// Only raises OnResumeMove and leaves stopMoving unchanged.
    /// </summary>
    public void ResumeMove(InputMove inputMove)
    {      
        NotifyOnResumeMove(inputMove);
    }

    public void ResumMoving()
    {		
        stopMoving = false;
    }

    private void HandleStumble(StumbleType stumbleType, StumbleHorizontalHit horizontalHit, StumbleVerticalHit verticalHit, string colliderName)
    {
        NotifyOnStumble(stumbleType, horizontalHit, verticalHit, colliderName);
    }

    #region NotifyEvents
    public void NotifyOnBeforeRun()
    {
        if (OnBeforeRun != null)
        {
            OnBeforeRun();
        }
    }

    public void NotifyOnRunStart()
    {
        if (OnRunStart != null)
        {
            OnRunStart();
        }
    }

    public void NotifyOnRun()
    {
        if (OnRun != null)
        {
            OnRun();
        }
    }

    private void NotifyOnJump()
    {
        SoundManager.PlaySound("E0");

        if (OnJump != null)
        {
            OnJump();
        }
    }

    private void NotifyOnStepBackJump()
    {
        if (OnStepBackJump != null)
        {
            OnStepBackJump();
        }
    }

    private void NotifyOnLanding()
    {
        if (OnLanding != null)
        {
            OnLanding(transform);
        }
    }

    private void NotifyOnFall()
    {
        if (OnFall != null)
        {
            OnFall();
        }
    }

    private void NotifyOnRoll()
    {
        SoundManager.PlaySound("E8");

        if (OnRoll != null)
        {
            OnRoll();
        }
    }

    private void NotifyOnDash()
    {
        SoundManager.PlaySound("E5");

        if (OnDash != null)
        {
            OnDash();
        }
    }

    private void NotifyOnFly()
    {
        if (OnFly != null)
        {
            OnFly();
        }
    }

    private void NotifyOnChangeTrack(OnChangeTrackDirection direction)
    {
        if (OnChangeTrack != null)
        {
            OnChangeTrack(direction);
        }
    }

    private void NotifyOnChangeTrackComplete()
    {
        SoundManager.PlaySound("E2");

        if (OnChangeTrackComplete != null)
        {
            OnChangeTrackComplete();
        }
    }

    private void NotifyOnStumble(StumbleType stumbleType, StumbleHorizontalHit horizontalHit, StumbleVerticalHit verticalHit, string colliderName)
    {
        if (OnStumble != null)
        {
            OnStumble(stumbleType, horizontalHit, verticalHit, colliderName);
        }
    }

    /// <summary>
    /// Stumbles are dropped without sound or event while any protective controller is active or a
    /// revive is in progress.
    /// </summary>
    private void NotifyOn_Stumble()
    {
        if (GoddessController.Instance.IsShowingGoddess || ShieldController.Instance.IsInShield
            || BloodController.Instance.IsOnBlood || ComboController.Instance.IsOnCombo || Revive.Instance.IsReviving)
        {
            return;
        }

        SoundManager.PlaySound("E1");
        if (On_Stumble != null)
        {
            On_Stumble();
        }
    }

    private void NotifyOnHitByTrain()
    {
        if (OnHitByTrain != null)
        {
            OnHitByTrain();
        }
    }

    private void NotifyOnBeingArrested()
    {
        if (OnBeingArrested != null)
        {
            OnBeingArrested();
        }
    }

    private void NotifyOnWipeOut()
    {
        SoundManager.PlaySound("E3");

        if (OnWipeOut != null)
        {
            OnWipeOut();
        }
    }

    public void NotifyOnDie()
    {
        if (OnDie != null)
        {
            OnDie();
        }
    }

    public void NotifyOnVictory()
    {
        if (OnVictory != null)
        {
            OnVictory();
        }
    }

    public void NotifyOnResumeMove(InputMove inputMove)
    {
        if (OnResumeMove != null)
        {
            OnResumeMove(inputMove);
        }
    }

	public void NotifyOnUpdateScore(enumChangedAttribute changeAttribute, Vo_CallBackChange theVo, GameObject sender, string itemID, bool playAnim)
    {
        if (OnUpdateScore != null)
        {
			OnUpdateScore(changeAttribute, theVo,sender, itemID, playAnim);
        }
    }

    public void NotifyOnResetNpc()
    {
        if (OnResetNpc != null)
        {
            OnResetNpc();
        }
    }

    public void NotifyOnFirstHit(string objId, string collisionDegree)
    {
        if (OnFirstHit != null)
        {
            OnFirstHit(objId, collisionDegree);
        }
    }

	/// <summary>
	/// Gives the "C15" collision sound its own instance, so its calculation keeps its own state
	/// between collisions.
	/// </summary>
	private CCalcSound m_CalcSound15 = new CCalcSound();
	/// <summary>
	/// 获得碰撞的音效
	/// </summary>
	/// <returns>The sound ID.</returns>
	private string GetSoundIDByItemID(string itemID)
	{
		if (id2SoundID == null) {
			id2SoundID = new Hashtable ();
			id2SoundID.Clear ();
			id2SoundID.Add ("DJ_5", "C8");
			id2SoundID.Add ("DJ_2", "C5");
			id2SoundID.Add ("DJ_1", "C4");
			id2SoundID.Add ("DJ_3", "C6");
			id2SoundID.Add ("DJ_4", "C7");
			id2SoundID.Add ("DJ_7", "C10");
			id2SoundID.Add ("DJ_8", "C11");
			id2SoundID.Add ("DJ_9", "C12");
			id2SoundID.Add ("DJ_10", "C13");
			id2SoundID.Add ("DJ_11", "C14");
			id2SoundID.Add ("DJ_12", "C15");
			id2SoundID.Add ("DJ_13", "C16");
			id2SoundID.Add ("DJ_14", "C17");
			id2SoundID.Add ("DJ_15", "C18");
			id2SoundID.Add ("YD_1", "D1");
			id2SoundID.Add ("YD_2", "D2");
			id2SoundID.Add ("YD_3", "D3");
			id2SoundID.Add ("YD_4", "D4");
			id2SoundID.Add ("YD_5", "D5");
			id2SoundID.Add ("YD_10", "D10");
			id2SoundID.Add ("YD_11", "D11");
			id2SoundID.Add ("YD_12", "D11");
			id2SoundID.Add ("YD_13", "D11");
			id2SoundID.Add ("YD_14", "D10");
			id2SoundID.Add ("YD_15", "D10");
		}
		if (itemID != null && id2SoundID.ContainsKey(itemID)){
			string _c = id2SoundID[itemID].ToString ();
			return _c;
		}
		return string.Empty;
	}
	#endregion
}
