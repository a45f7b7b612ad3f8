using UnityEngine;

//dropping to the road without running, then running on
public class CPlayerStateFalling : CPlayerState {

	public override void stateEnter(){
		base.stateEnter();
		m_Player.StopMove();
	}

	void Update(){
		if( !m_Player.characterController.isGrounded ){
			m_Player.MoveWithGravity();
			return;
		}
		m_Player.StartMove();
		m_Player.SetState( ENUMPLAYERSTATE.RUNNING );
	}
}
