/*
 * Timed super-jump power-up run as a CharacterModifier coroutine. Begin marks it active, adds
 * itself to the suction flag and raises OnSwitchToSuperJump. It then waits out lastTime seconds or
 * until the stop signal changes, and finally removes itself, clears the flag and raises
 * OnSuperJumpStop. It reports that it should pause during a jetpack.
 */
using UnityEngine;
using System.Collections;

public class SuperJump : CharacterModifier {

	private CharacterController characterController;
	private CPlayer player;
	private OnTriggerObject coinMagnetCollider;
	private CharacterRendering characterRendering;
	[HideInInspector]
	public bool isActive = false;

	private VariableBool superJumpSuction=new VariableBool();
	public VariableBool SuperJumpSuction {
		get { return superJumpSuction; }
	}
	
	public override bool ShouldPauseInJetpack
	{
		get{ return true; }
	}	

	public float lastTime;
	public float pullSpeed = 10f;

	public delegate void OnSwitchToSuperJumpDelegate();
	public event OnSwitchToSuperJumpDelegate OnSwitchToSuperJump;

	public delegate void OnSuperJumpStopDelegate();
	public event OnSuperJumpStopDelegate OnSuperJumpStop;

	/// <summary>
	/// Relies on CPlayer.Instance already existing, since the controller is read from it here.
	/// </summary>
	void Awake(){
		player = CPlayer.Instance;
		characterRendering = CharacterRendering.Instance;
		characterController = player.characterController;

		superJumpSuction.OnChange+=delegate(bool bValue) {
		};
	}

	public override void Reset(){
		Paused = false;
	}

	public override IEnumerator Begin(){
		Paused = false;
		isActive = true;
		// Added with this instance as the key and removed with the same key after the wait.
		superJumpSuction.Add(this);
		if (OnSwitchToSuperJump != null)
		{
			OnSwitchToSuperJump();
		}
	
		// Resetting the signal here keeps a stop left from an earlier run from ending this one at
		// once.
		stop = StopSignal.DONT_STOP;
		
		// Counts down by frame time, so lastTime of 5 lasts about five seconds of play unless a
		// stop is signalled.
		float timeLeft = lastTime;
		while (timeLeft > 0 && stop == StopSignal.DONT_STOP){
			timeLeft -= Time.deltaTime;
			yield return null;
		}
		
		superJumpSuction.Remove (this);
		isActive = false;
		if (OnSuperJumpStop != null)
		{ 
			OnSuperJumpStop();
		}	
		yield return null;
	}
}
