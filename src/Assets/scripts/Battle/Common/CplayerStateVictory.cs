using UnityEngine;

//the stage is won: the runner stops and cheers (CGame ends the run)
public class CplayerStateVictory : CPlayerState {

	public override void stateEnter(){
		base.stateEnter();
		m_Player.StopMove();
	}
}
