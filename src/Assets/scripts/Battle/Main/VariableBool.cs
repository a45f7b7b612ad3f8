/*
 * Tracks distinct holders in a list; OnChange fires only when the first holder is added or the
 * last one is removed.
 */
using System;
using System.Collections.Generic;

//多方共同持有的开关:有人Add就为真,都Remove了为假;值变化时通知OnChange
public class VariableBool
{
	private List<object> holders = new List<object>();
	public event Action<bool> OnChange;

	public bool Value
	{
		get { return holders.Count > 0; }
	}

	public void Add(object holder)
	{
		// A holder added twice still counts once.
		if (!holders.Contains(holder))
		{
			holders.Add(holder);
			if (holders.Count == 1) notify();
		}
	}

	public void Remove(object holder)
	{
		if (holders.Remove(holder) && holders.Count == 0) notify();
	}

	public void Clear()
	{
		bool was = Value;
		holders.Clear();
		// Clearing an empty set raises nothing.
		if (was) notify();
	}

	private void notify()
	{
		if (OnChange != null) OnChange(Value);
	}
}
