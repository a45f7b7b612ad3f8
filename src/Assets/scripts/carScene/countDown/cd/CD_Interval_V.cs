/*
 * A countdown with empty runInLoop and runOnDone; it only tracks the base aimTime.
 */
using UnityEngine;

public class CD_Interval_V : CountDown {
	
	public CD_Interval_V(float aimTime) : base(aimTime) {
	}
	
	///---build interface method---
	public override void runInLoop(float now) {
		
	}
	
	public override void runOnDone(float now) {
		
	}
}
