using UnityEngine;

//the tutorial: the guide window shows a gesture and the runner waits (stopped or running) until the player makes it
public class CPlayerStateGuide : CPlayerState {

	private InputMove m_Waiting = InputMove.none;

	public override void stateExit(){
		m_Waiting = InputMove.none;
	}

	public override void WaitForInput( InputMove theInput ){
		m_Waiting = theInput;
	}

	public override void StopMove( InputMove theInput ){
		m_Waiting = theInput;
		m_Player.StopMove();
	}

	void Update(){
		InputMove theInput = ReadInput();
		if( (theInput & m_Waiting) != 0 ){
			m_Player.ResumeMove( theInput );
		}
	}

	//the guide window accepted the gesture: run on and make the move
	public override void HandleMove( InputMove theInput ){
		m_Player.ResumMoving();
		m_Player.SetState( ENUMPLAYERSTATE.RUNNING );
		m_Player.state.HandleMove( theInput );
	}
}
