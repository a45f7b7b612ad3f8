/*
 * Bottom-bar window that keeps an array of toggles and checks one of them by index, passing its
 * create and disable events on to the base window class first.
 */
using UnityEngine;

public class EverydayBottomWindow : CWindow
{
	public UIToggle[] m_ChkBtns;
	
	public EverydayBottomWindow ()
	{
		
	}
	/// <summary>
	/// The index must be within m_ChkBtns, or the array access throws an IndexOutOfRangeException.
	/// </summary>
	public void SetBtnChked(int index)
	{
		m_ChkBtns[index].value = true;
	}
    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{
        // The base class handles creation first, and a false result from it ends this method
        // straight away.
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
			return false;
		}

		return false;
	}
	
	public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{	
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
			return false;
		}

		return false;
	}
}
