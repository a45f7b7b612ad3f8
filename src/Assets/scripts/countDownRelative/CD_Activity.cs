/*
 * A countdown that stores an activity id and exposes the constant tSecond; its loop and completion
 * hooks do nothing.
 */
using UnityEngine;

public class CD_Activity : CountDown {
	
	private string act_id;
	
	public const int tSecond = 10000000;
	
	public CD_Activity(float aimTime, string actId) : base(aimTime) {
		act_id = actId;
	}
	
	///---build interface method---
	public override void runInLoop(float now) {
	}

	public override void runOnDone(float now) {
	}
}
