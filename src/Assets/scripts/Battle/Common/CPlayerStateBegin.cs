using UnityEngine;
using System.Collections;

//the start of a run: the runner stands a moment, then runs
public class CPlayerStateBegin : CPlayerState {

	public float m_WaitTime = 0.5f;

	public override void stateEnter(){
		base.stateEnter();
		m_Player.StopMove();
		m_Player.NotifyOnBeforeRun();
		StartCoroutine(BeginRun());
	}

	public override void stateExit(){
		StopAllCoroutines();
	}

	IEnumerator BeginRun(){
		yield return new WaitForSeconds(m_WaitTime);
		m_Player.NotifyOnRunStart();
		m_Player.StartMove();
		m_Player.SetState( ENUMPLAYERSTATE.RUNNING );
	}
}
