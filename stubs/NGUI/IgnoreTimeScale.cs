// Stand-in for NGUI's IgnoreTimeScale, UpdateManager and Spin (NGUI plug-in is not available here).
using System.Collections.Generic;
using UnityEngine;

// Measures real time between updates, so that it runs on while Time.timeScale is 0.
public class IgnoreTimeScale : MonoBehaviour
{
	float mTimeStart;
	float mTimeDelta;
	bool mTimeStarted;

	public float realTimeDelta { get { return mTimeDelta; } }

	protected virtual void OnEnable ()
	{
		mTimeStarted = true;
		mTimeDelta = 0f;
		mTimeStart = Time.realtimeSinceStartup;
	}

	protected float UpdateRealTimeDelta ()
	{
		float rt = Time.realtimeSinceStartup;
		mTimeDelta = mTimeStarted ? Mathf.Min(Mathf.Max(0f, rt - mTimeStart), 1f) : 0f;
		mTimeStarted = true;
		mTimeStart = rt;
		return mTimeDelta;
	}
}

// Calls registered functions every frame with the real time delta, while their owner is enabled and active.
public class UpdateManager : IgnoreTimeScale
{
	public delegate void OnUpdate (float delta);

	class Entry { public MonoBehaviour mb; public int index; public OnUpdate func; }

	static UpdateManager mInst;
	List<Entry> mList = new List<Entry>();

	public static void AddCoroutine (MonoBehaviour mb, int updateOrder, OnUpdate func)
	{
		if (mInst == null) mInst = new GameObject("_UpdateManager").AddComponent<UpdateManager>();
		mInst.mList.Add(new Entry { mb = mb, index = updateOrder, func = func });
		mInst.mList.Sort((a, b) => b.index.CompareTo(a.index));
	}

	void Update ()
	{
		float delta = UpdateRealTimeDelta();
		for (int i = mList.Count; i > 0; )
		{
			Entry e = mList[--i];
			if (e.mb == null) mList.RemoveAt(i);
			else if (e.mb.enabled && e.mb.gameObject.activeInHierarchy) e.func(delta);
		}
	}
}

public class Spin : MonoBehaviour
{
	public Vector3 rotationsPerSecond = new Vector3(0f, 0.1f, 0f);

	void Update ()
	{
		transform.rotation = transform.rotation * Quaternion.Euler(rotationsPerSecond * (Time.deltaTime * 360f));
	}
}
