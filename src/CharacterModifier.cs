using UnityEngine;
using System.Collections;

//a power that changes how the runner moves for a while (SuperJump): Begin runs it as a coroutine until it ends or is stopped
public abstract class CharacterModifier : MonoBehaviour {

	public enum StopSignal { DONT_STOP, STOP }

	protected StopSignal stop = StopSignal.DONT_STOP;

	public bool Paused { get; set; }

	public virtual bool ShouldPauseInJetpack {
		get { return false; }
	}

	public virtual void Reset(){
	}

	public abstract IEnumerator Begin();
}
