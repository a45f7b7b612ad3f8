/*
 * Static registry and navigation for CWindow instances, keyed by ENUMWINDOWID. Opening a window
 * with m_PushStack set closes the current window, and closing any active stack window pushes its
 * ID, so the stack records where to go back to. PopWindow closes the current window with ms_PopIng
 * set, so that window isn't pushed, and then reopens the last pushed ID. Windows without
 * m_PushStack open and close without touching the current window or the stack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CWindowManager
{
	//All Window Height
	public const int ScreenArea1Height = 100;
	public const int ScreenArea2Height = 200;
	public const int ScreenArea3Height = 160;
	
	/// <summary>
	/// Holds the three area heights in the order 100, 200, 160.
	/// </summary>
	public static int[] ScreenAreaHeights = new int[3]{ScreenArea1Height, ScreenArea2Height, ScreenArea3Height};

    public static Dictionary<ENUMWINDOWID, CWindow> m_WindowList = new Dictionary<ENUMWINDOWID, CWindow>(); // UI窗口列表

    #region 数据和方法声明
    const int sc_StackCapacity = 8;
    static Stack<ENUMWINDOWID> ms_Stack = new Stack<ENUMWINDOWID>(sc_StackCapacity); // 压入堆栈中的窗口

    static ENUMWINDOWID ms_CurtWindow = ENUMWINDOWID.Win_None;										// 当前活动窗口
    public static ENUMWINDOWID msp_CurtWindow { get { return ms_CurtWindow; } }

    /// <summary>
    /// Set only while PopWindow closes the current window, so PushWindow ignores the window being
    /// left.
    /// </summary>
    static bool ms_PopIng = false;
    #endregion

    #region 对UI窗口操作
    static void PushWindow(CWindow theWindow)		// 把窗口压栈
    {
        if (ms_PopIng)
        {
            return;                                 // 弹栈过程中不接受压栈
        }

        if (theWindow.m_PushStack)
        {
            ms_Stack.Push(theWindow.m_WindowID);
        }
    }

    /// <summary>
    /// Returns null when the stack is empty; the current window is still closed, and ms_CurtWindow
    /// keeps its value.
    /// </summary>
    public static CWindow PopWindow()				// 从栈中弹窗口
    {
        ms_PopIng = true;
        DisableWindow(ms_CurtWindow, null);
        ms_PopIng = false;

        CWindow win = null;
        if (ms_Stack.Count > 0)
        {
            win = EnableWindow(ms_Stack.Pop(), null);
        }

        return win;
    }
    #endregion

    #region 当前窗口处理
    /// <summary>
    /// 设置当前窗口
    /// </summary>
    /// <param name="theWinID"></param>
    static void SetCurtWindow(ENUMWINDOWID theWinID)
    {
        ms_CurtWindow = theWinID;
    }
    #endregion

    #region clear
    public static void ClearStack()
    {
        ms_Stack.Clear();
    }
    #endregion

    #region 窗口UI管理

    /// <summary>
    /// 注册一个UI窗口
    /// </summary>
    /// <param name="theWindow"></param>
    public static void RegistWindow(CWindow theWindow)		// 注册UI窗口
    {
        // On a duplicate ID the first registered window stays, and the new one is only logged.
        if (m_WindowList.ContainsKey(theWindow.m_WindowID))
        {
            Logcat.LogError("the key existed:" + theWindow.m_WindowID + "=" + theWindow.gameObject.name);

            return;
        }

		m_WindowList.Add(theWindow.m_WindowID, theWindow);
    }

    /// <summary>
    /// 得到某个窗口
    /// </summary>
    /// <param name="theEnunmWindow"></param>
    /// <returns></returns>
    public static CWindow GetWindow(ENUMWINDOWID theEnunmWindow)
    {
        CWindow theWindow = null;

        // A linear scan of the values that returns null when no registered window has the ID.
        foreach (CWindow win in m_WindowList.Values)
        {
            if (win.m_WindowID == theEnunmWindow)
            {
                theWindow = win;
                break;
            }
        }

        return theWindow;
    }

    /// <summary>
    /// 打开窗口一个窗口
    /// </summary>
    /// <param name="theEnunmWindow">窗口ID</param>
    public static CWindow EnableWindow(ENUMWINDOWID theEnunmWindow, GameObject gObjSender)
    {
		CWindow targetWindow = EnableWindow (theEnunmWindow, gObjSender, null);

		return targetWindow;
    }

    public static CWindow EnableWindow(ENUMWINDOWID theEnunmWindow, GameObject gObjSender, CWindow.DgtOnWindowActive callBackAfterActive)
    {
        // The dictionary indexer throws KeyNotFoundException for an ID that was never registered.
        CWindow theNewWin = m_WindowList[theEnunmWindow];          ///< 外界维护了窗口的生命周期，这里插错了外界会报错

        if (theNewWin.m_PushStack)
        {
            // Example: with A current, opening stack window B closes A, pushing A because it was
            // active, and makes B current. Reopening B while it is current skips the close.
            if (ms_CurtWindow != theNewWin.m_WindowID)
            {
                DisableWindow(ms_CurtWindow, null);
            }
            SetCurtWindow(theNewWin.m_WindowID);
        }

		// Called for stacked and unstacked windows alike; if the window is already active,
		// OnCreateWindow only resends the callback.
		theNewWin.OnCreateWindow(theEnunmWindow, gObjSender, callBackAfterActive);

        return theNewWin;
    }

    /// <summary>
    /// 指定窗口对应的窗口组件的隐藏设置
    /// </summary>
    /// <param name="theEnunmWindow"></param>
    /// <param name="gObjSender"></param>
    public static void HideWindow(ENUMWINDOWID theEnunmWindow, GameObject gObjSender)
    {
        CWindow theWin = GetWindow(theEnunmWindow);

        // Sets layer 13 on the window and all its children, and returnShowWindow puts them back on
        // layer 8; the object stays active.
        NGUITools.SetLayer(theWin.gameObject, 13);
    }

    public static void returnShowWindow(ENUMWINDOWID theEnunmWindow, GameObject gObjSender)
    {
        CWindow theWin = GetWindow(theEnunmWindow);

        NGUITools.SetLayer(theWin.gameObject, 8);
    }

    /// <summary>
    /// 禁用窗口
    /// </summary>
    /// <param name="theEnunmWindow">窗口ID</param>
    /// <param name="gObjSender">消息来源</param>
    public static void DisableWindow(ENUMWINDOWID theEnunmWindow, GameObject gObjSender)
    {
        // Win_None is ms_CurtWindow's value before any stack window opens, so it is filtered out
        // here; the three-argument overload has no such check.
        if (theEnunmWindow == ENUMWINDOWID.Win_None)
        {
            return;
        }

        DisableWindow(theEnunmWindow, gObjSender, null);
    }

    /// <summary>
    /// 禁用窗口
    /// </summary>
    /// <param name="theEnunmWindow">窗口ID</param>
    /// <param name="gObjSender">消息来源</param>
    public static void DisableWindow(ENUMWINDOWID theEnunmWindow, GameObject gObjSender, CWindow.DgtOnWindowActive callBackAfterActive)
    {
        CWindow theWin = m_WindowList[theEnunmWindow];

        // Checked before OnDisableWindow deactivates the window, so an open stack window is pushed
        // whenever any caller closes it.
        if (theWin.gameObject.activeSelf)
        {
            PushWindow(theWin); 
        }

		theWin.OnDisableWindow(theEnunmWindow, gObjSender, callBackAfterActive);
    }
    #endregion

    public static void DisableAllWindow(GameObject gObjSender)
    {
        foreach (CWindow win in m_WindowList.Values)
        {
            // Win_TopLeft stays open. Every other active stack window is pushed as it is closed,
            // in dictionary order.
            if (win.m_WindowID == ENUMWINDOWID.Win_TopLeft)
            {
                continue;
            }

            DisableWindow(win.m_WindowID, gObjSender, null);
        }
    }
}
