using UnityEngine;
using System.Collections;

//the stage is won: the runner stops and cheers, then the run is over
public class CplayerStateVictory : CPlayerState {

	public float m_VictoryTime = 2f;

	public override void stateEnter(){
		base.stateEnter();
		m_Player.StopMove();
		StartCoroutine(Over());
	}

	public override void stateExit(){
		StopAllCoroutines();
	}

	IEnumerator Over(){
		yield return new WaitForSeconds(m_VictoryTime);
		CGame.instance.ChangeGameState( EnumGameState.PlayOver, gameObject );
	}
}
