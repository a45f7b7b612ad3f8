// Stand-in for NGUI's UIPlayTween (NGUI plug-in is not available here): plays the tweens of a target and reports when all are done.
using System.Collections.Generic;
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;			// null: this object
	public int tweenGroup;
	public bool includeChildren;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	int mActive;

	void OnClick () { if (enabled) Play(true); }

	public void Play (bool forward)
	{
		GameObject go = tweenTarget == null ? gameObject : tweenTarget;
		if (!go.activeInHierarchy) return;
		mActive = 0;
		UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>() : go.GetComponents<UITweener>();
		foreach (UITweener tw in tweens)
		{
			if (tw.tweenGroup != tweenGroup) continue;
			++mActive;
			EventDelegate.Add(tw.onFinished, OnFinished);
			tw.Play(forward);
		}
	}

	void OnFinished ()
	{
		if (--mActive == 0) EventDelegate.Execute(onFinished);
	}
}
