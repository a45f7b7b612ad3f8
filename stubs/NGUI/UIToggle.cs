// Stand-in for NGUI's UIToggle (NGUI plug-in is not available here): a check box; toggles of one group act as radio buttons.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	static List<UIToggle> list = new List<UIToggle>();

	public int group;
	bool mIsActive;
	bool mStarted;

	// As NGUI: once started, a checked toggle of a group is only unchecked by checking another one.
	public bool value
	{
		get { return mIsActive; }
		set { if (!mStarted || group == 0 || value) Set(value); }
	}

	public bool isChecked { get { return value; } set { this.value = value; } }

	void Set (bool state)
	{
		if (mStarted && state && group != 0)
			foreach (UIToggle t in list.ToArray())
				if (t != this && t.group == group) t.Set(false);
		mIsActive = state;
	}

	void OnEnable () { list.Add(this); }

	void OnDisable () { list.Remove(this); }

	void Start ()
	{
		mStarted = true;
		if (mIsActive) Set(true);
	}

	void OnClick () { if (enabled) value = !value; }
}
