/*
 * An NGUI TweenScale with one extra public integer field, my_Num.
 */
using UnityEngine;

public class MyTweenScale : TweenScale {
	public int my_Num;
}
