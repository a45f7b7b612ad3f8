/*
 * Run it through StartCoroutine; it stalls while Time.timeScale is 0.
 */
using System;
using System.Collections;
using UnityEngine;

//简单补间:duration秒内每帧以0到1的进度回调,最后一次为1
public class pTween
{
	public static IEnumerator To(float duration, Action<float> fn)
	{
		// A duration of zero or below skips the loop, so fn gets only 1.
		for (float t = 0f; t < duration; t += Time.deltaTime)
		{
			fn(t / duration);
			yield return null;
		}
		fn(1f);
	}
}
