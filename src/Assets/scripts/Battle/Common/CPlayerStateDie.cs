using UnityEngine;
using System.Collections;

//the run ended by a crash or the chaser (CGame sets it): once the wipe-out is over the death is told (OnDie); a revive runs on
public class CPlayerStateDie : CPlayerState {

	public float m_WipeOutTime = 2f;

	public override void stateEnter(){
		base.stateEnter();
		m_Player.StopMove();
		StartCoroutine(Die());
	}

	public override void stateExit(){
		StopAllCoroutines();
	}

	IEnumerator Die(){
		yield return new WaitForSeconds(m_WipeOutTime);
		m_Player.NotifyOnDie();
	}

	public override void HandleRevive(){
		m_Player.SetState( ENUMPLAYERSTATE.RUNNING );
	}
}
