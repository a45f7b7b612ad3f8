/*
 * A countdown for an active goddess, keyed by g_id. Each runInLoop call makes the goddess blink
 * once aimTime is 3 or less away, and the first call within 2 of aimTime raises
 * event_DJ18_Handler. The dj_18_bomb flag keeps that event to one raise until reset clears it.
 * When the countdown ends, runOnDone clears the goddess-use flag, hides the goddess, resets the
 * force maximum and raises event_IG_Handler.
 */
using UnityEngine;

public class CD_Goddess : CountDown {
	
	private string g_id;
	
	private bool dj_18_bomb = false;
	private bool interval_G = false;
	
	public static event Event_DJ18_Show event_DJ18_Handler;
	public delegate void Event_DJ18_Show();
	
	public static event Event_IG event_IG_Handler;
	public delegate void Event_IG();
	
	public CD_Goddess(float aimTime, string gId) : base(aimTime) {
		g_id = gId;
	}
	
	///---build interface method---
	public override void runInLoop(float now) {
		runInS_itemEffect();
		
		runInS_DJ_18_showBtnBomb();
	}
	
	private void runInS_itemEffect() {
		if(aimTime - Clock.getInstance().getGMTTime() <= 3) {
			GoddessController.Instance.BlinkGoddess();
		}
	}
	
	///---恢复初始硅---
	public override void runOnDone(float now) {
		Service.instance.td_changeUsingGoddess(false);
		///---handle with 'goddess-3d Object'---		
		GoddessController.Instance.HideGoddess();
		
		Service.instance.td_resetForceMax();
		
		if(event_IG_Handler != null)
			event_IG_Handler();
	}
	
	public override void reset() {
		dj_18_bomb = false;
		interval_G = false;
	}
	
	///---to ckeck dj_18 to bomb---
	private void runInS_DJ_18_showBtnBomb() {
		if(aimTime - Clock.getInstance().getGMTTime() <= 2 && dj_18_bomb == false) {
			if(event_DJ18_Handler != null)
				event_DJ18_Handler();
			dj_18_bomb = true;
		}
	}
}
