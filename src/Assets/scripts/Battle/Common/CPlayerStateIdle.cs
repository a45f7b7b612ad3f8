using UnityEngine;

//standing still, before a run
public class CPlayerStateIdle : CPlayerState {

	public override void stateEnter(){
		base.stateEnter();
		m_Player.StopMove();
	}
}
