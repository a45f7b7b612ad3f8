/*
 * A countdown whose loop and completion hooks do nothing; only the base aimTime matters.
 */
using UnityEngine;

public class CD_Interval_G : CountDown {
	
	public CD_Interval_G(float aimTime) : base(aimTime) {
	}
	
	///---build interface method---
	public override void runInLoop(float now) {
		
	}

	public override void runOnDone(float now) {
	}
}
