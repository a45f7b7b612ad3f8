using UnityEngine;

//the runner out of sight: not moving, model hidden
public class CPlayerStateHide : CPlayerState {

	public override void stateEnter(){
		base.stateEnter();
		m_Player.StopMove();
		ShowModel(false);
	}

	public override void stateExit(){
		ShowModel(true);
	}

	void ShowModel(bool bShow){
		if( null != PlayerModifier.Instance && null != PlayerModifier.Instance.CurModel )
			PlayerModifier.Instance.CurModel.gameObject.SetActive(bShow);
	}
}
