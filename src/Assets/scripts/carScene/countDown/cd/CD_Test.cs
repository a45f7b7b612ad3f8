/*
 * A countdown whose runInLoop and runOnDone are both empty; base timing only.
 */
using UnityEngine;

public class CD_Test : CountDown {
	
	public CD_Test(float aimTime) : base(aimTime) {
	}
	
	///---build interface method---
	public override void runInLoop(float now) {
	}

	public override void runOnDone(float now) {
	}
}
