/*
 * A countdown for opening a chest; both overridden hooks are empty, so only timing applies.
 */
using UnityEngine;

public class CD_OpenChest : CountDown {

	public CD_OpenChest(float aimTime) : base(aimTime) {
	}
	
	///---build interface method---
	public override void runInLoop(float now) {
		
	}

	public override void runOnDone(float now) {
		
	}
}
