/*
 * Subclasses TweenPosition only to add one public integer field to each instance.
 */
using UnityEngine;

public class MyTweenPosition : TweenPosition {
	public int my_Num;
}
