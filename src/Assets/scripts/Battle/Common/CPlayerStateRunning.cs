/*
 * Each frame, input is read only once the camera allows moving and is mapped to one CPlayer
 * action; Rolling runs every frame.
 */
using UnityEngine;

//running down the road: swipes change track, jump, roll; a double tap dashes
public class CPlayerStateRunning : CPlayerState {

	void Update(){
		if( CameraController.Instance.CanMovePlayer ){
			HandleMove( ReadInput() );
		}
		m_Player.Rolling();
	}

	public override void HandleMove( InputMove theInput ){
		// Exact-value match: combined flags such as left|up fall through and do nothing.
		switch( theInput ){
		case InputMove.left:
			m_Player.ChangeTrack( -1, m_Player.trackDuration );
			break;
		case InputMove.right:
			m_Player.ChangeTrack( 1, m_Player.trackDuration );
			break;
		case InputMove.up:
		case InputMove.jump:
			m_Player.Jump();
			break;
		case InputMove.down:
			m_Player.Roll();
			break;
		case InputMove.doubleClick:
			m_Player.Dash();
			break;
		}
	}
}
