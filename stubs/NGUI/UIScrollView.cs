// Stand-in for NGUI's UIScrollView and UICenterOnChild (NGUI plug-in is not available here): a clipped list that a finger drags and that can be centred on a child.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragFinished ();

	public OnDragFinished onDragFinished;
	bool mDragged;

	// A finger drawn over the list (NGUI's UIDragScrollView hands it on): the panel follows it; on release the list
	// settles on the child nearest the middle (its UICenterOnChild) and onDragFinished is called.
	void OnDrag (Vector2 delta)
	{
		UIPanel panel = GetComponent<UIPanel>();
		if (panel == null) return;
		transform.localPosition = transform.localPosition + new Vector3(delta.x, delta.y, 0f);
		panel.clipOffset = panel.clipOffset - delta;
		mDragged = true;
	}

	void OnPress (bool pressed)
	{
		if (pressed || !mDragged) return;
		mDragged = false;
		UICenterOnChild center = GetComponentInChildren<UICenterOnChild>();
		if (center != null && center.enabled) center.Recenter();
		if (onDragFinished != null) onDragFinished();
	}
}

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnFinished ();

	public OnFinished onFinished;
	GameObject mCenteredObject;
	bool mMoved;

	public GameObject centeredObject { get { return mCenteredObject; } }

	void OnEnable () { Recenter(); }

	// The panel reaches its place at once; onFinished is called on the next frame, as NGUI's spring ends after the call.
	void Update ()
	{
		if (!mMoved) return;
		mMoved = false;
		if (onFinished != null) onFinished();
	}

	// Centres on the active child nearest to the middle of the panel's view.
	public void Recenter ()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (panel == null) return;
		Vector3 center = panel.worldCenter;
		Transform closest = null;
		float min = float.MaxValue;
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeInHierarchy) continue;
			float d = (t.position - center).sqrMagnitude;
			if (d < min) { min = d; closest = t; }
		}
		CenterOn(closest);
	}

	// Moves the panel so that the target is in the middle of its view, keeping the view's clip region where it was.
	public void CenterOn (Transform target)
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (target == null || panel == null) { mCenteredObject = null; return; }
		mCenteredObject = target.gameObject;
		Transform pt = panel.transform;
		Vector3 offset = pt.InverseTransformPoint(target.position) - pt.InverseTransformPoint(panel.worldCenter);
		offset.z = 0f;
		pt.localPosition = pt.localPosition - offset;
		panel.clipOffset = panel.clipOffset + new Vector2(offset.x, offset.y);
		mMoved = true;
	}
}
