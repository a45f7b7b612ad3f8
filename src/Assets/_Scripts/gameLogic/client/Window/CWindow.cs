/*
 * Base for every UI window: Awake registers the window with CWindowManager under m_WindowID and
 * hides it, and from then on the manager drives it through OnCreateWindow and OnDisableWindow.
 * Opening activates the object, opens each child ID, runs the layout adjusters and then either
 * plays m_AnimOnOpen or fires the stored callback at once. Closing closes the children first and
 * then deactivates the window. m_ToOpenOrClose and OnWindowActive carry the direction and the
 * callback from those calls into CallBackAnim, which finishes the transition. Show and Hide only
 * change panel alpha and colliders, and leave the object active.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class CWindow : MonoBehaviour
{
	#region 数据和方法声明

    public ENUMWINDOWID m_WindowID;

    protected GameObject m_WindowObj;

    #region 子窗口管理
    public List<ENUMWINDOWID> m_ChildrenWindowIDs = new List<ENUMWINDOWID>();	// 子窗口管理
    #endregion

    #region 窗口创建管理
    public delegate void DgtOnWindowActive(bool winActive);

    /// <summary>
    /// Set with = in both the open and the close path, so only the latest caller's callback is
    /// kept.
    /// </summary>
    public event DgtOnWindowActive OnWindowActive;		// 窗口创建管理

    /// <summary>
    /// True while opening and false while closing; CallBackAnim reads it to decide whether to
    /// deactivate.
    /// </summary>
    protected bool m_ToOpenOrClose;				// 窗口创建管理
    #endregion

    #region 按钮管理
    public delegate void DgtOnBthClick(GameObject go);

    public DgtOnBthClick OnBthClick;
    #endregion

    #region 打开/关闭窗口
    // 设置窗口管理
    public bool m_PushStack;

    public UIPlayTween m_AnimOnOpen;												// 打开关闭一个窗口需要动画

    public virtual bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)	// 打开窗口
    {
        if (m_WindowID == theEunmWindowID)      // 被打开的窗口确认
        {
            // If the window is already open, the caller still gets its callback with true, but
            // nothing is rebuilt and false is returned; subclasses use that false to skip their
            // own setup.
            if (gameObject.activeSelf)
            {
                if (callBackAfterActive != null)
                {
                    callBackAfterActive(true);
                }

                return false;
            }

			OnWindowActive = callBackAfterActive;

            m_ToOpenOrClose = true;

            ActiveWindow();

            CreateChildrenWindow();	// 打开子窗口

            AdjustResolution();

            // When a tween is set, nothing more happens here, and the callback fires only when
            // CallBackAnim is called later.
            if (null != m_AnimOnOpen)
            {
                // 播放动画
                m_AnimOnOpen.Play(m_ToOpenOrClose);
            }
            else
            {
                CallBackAnim();
            }
			
			// The text filler is added only if it is missing; fillText relies on it.
			if( null == gameObject.GetComponent<Beh_FillText4NGUI_Local>() ) {
				gameObject.AddComponent<Beh_FillText4NGUI_Local>().autoCheck = false;
			}

            return true;
        }
        else
        {
            // When the ID is not this window's, the call restores visibility through Show instead
            // of opening.
            Show();
            return false;
        }
    }

    public virtual bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive) // 关闭窗口
    {
        if (m_WindowID == theEunmWindowID)      // 被关闭的窗口确认
        {
            if (!gameObject.activeSelf)
            {
                if (callBackAfterActive != null)
                {
                    callBackAfterActive(false);
                }

                return false;
            }

			OnWindowActive = callBackAfterActive;

            m_ToOpenOrClose = false;

            // Children are closed before this window, through the manager, with this object as the
            // sender.
            DisableChildrenWindow();

            if (null != m_AnimOnOpen)
            {
                // 播放动画
                m_AnimOnOpen.Play(m_ToOpenOrClose);
            }
            else
            {
                // Without a tween the window is deactivated at once, and CallBackAnim then reports
                // false to the callback.
                InactiveWindow();
                CallBackAnim();
            }

            return true;
        }

        return false;
    }

    public virtual void AdjustResolution()
    {
        CAdjustScalePosition[] adjustPositionor = gameObject.GetComponentsInChildren<CAdjustScalePosition>();

        foreach (CAdjustScalePosition ad in adjustPositionor)
        {
            ad.DoAdjust();
        }
    }

    // 只创建但不显示
    public virtual void RefreshWindow()
    {
    }

    protected void CreateChildrenWindow()
    {
        foreach (ENUMWINDOWID win in m_ChildrenWindowIDs)
        {
            CWindowManager.EnableWindow(win, gameObject);
        }
    }

    protected void DisableChildrenWindow()
    {
        foreach (ENUMWINDOWID win in m_ChildrenWindowIDs)
        {
            CWindowManager.DisableWindow(win, gameObject);
        }
    }

    public virtual void ActiveWindow()
    {
        m_WindowObj.SetActive(true);
    }

    public virtual void InactiveWindow()
    {
        m_WindowObj.SetActive(false);
    }

    /// <summary>
    /// Finishes a transition. On open it only reports. On close it reports first and then
    /// deactivates, so the callback still sees the window active.
    /// </summary>
    public void CallBackAnim()
    {
        if (OnWindowActive != null)
        {
            OnWindowActive(m_ToOpenOrClose);
        }

        if (!m_ToOpenOrClose)
        {
            InactiveWindow();
        }
    }

    #endregion

    #region 按钮管理

    protected void ListenBtnsClick(CUIButton[] btns)
    {
        if (btns != null)
        {
            for (int i = 0; i < btns.Length; ++i)
            {
                CUIButton uibtn = btns[i];
                if (uibtn != null)
                {
                    // Replaces any earlier onClick on that listener; null entries are skipped.
                    UIEventListener.Get(uibtn.gameObject).onClick = OnBtnsClick_Root;
                }
            }
        }
    }

    protected void ListenBtnsClick(CUIButton[] btns, UIEventListener.VoidDelegate func)
    {
        if (btns != null)
        {
            for (int i = 0; i < btns.Length; ++i)
            {
                CUIButton uibtn = btns[i];
                if (uibtn != null)
                {
                    UIEventListener.Get(uibtn.gameObject).onClick = func;
                }
            }
        }
    }

    /// <summary>
    /// The external OnBthClick listener runs before the subclass's OnBtnsClick.
    /// </summary>
    private void OnBtnsClick_Root(GameObject go)
    {
        if (OnBthClick != null)
        {
            OnBthClick(go);
        }

        OnBtnsClick(go);
    }

    protected virtual void OnBtnsClick(GameObject go)
    {
    }

    #endregion

    public virtual void Hide()
    {
        Show(false);
    }

    public virtual void Show()
    {
        Show(true);
    }

    /// <summary>
    /// Applies recursively to every child ID, and each child ID must be registered with the
    /// manager. Hiding sets each panel's alpha to 0 and disables the colliders, so the window can't
    /// be clicked while it is invisible; only showing triggers RefreshWindow.
    /// </summary>
    private void Show(bool show)
    {
        foreach (ENUMWINDOWID win in m_ChildrenWindowIDs)
        {
            CWindow window = CWindowManager.GetWindow(win);

            window.Show(show);
        }

        UIPanel[] panels = m_WindowObj.GetComponentsInChildren<UIPanel>();

        foreach (UIPanel p in panels)
        {
            p.alpha = show ? 1f : 0f;
        }

        Collider[] colliders = m_WindowObj.GetComponentsInChildren<Collider>();

        foreach (Collider c in colliders)
        {
            c.enabled = show;
        }

        if (show)
        {
            RefreshWindow();
        }
    }

    #endregion

    #region Mono提供的接口

    private void Init()
    {
        m_WindowObj = gameObject;
        CWindowManager.RegistWindow(this);                 // 把窗口添加到UI管理中心

        // Unity runs Awake only on an active object, so a window must start active in the scene to
        // register; it then stays hidden until it is opened.
        gameObject.SetActive(false);                        // 初始化是隐藏状态
    }

    void Awake()
    {
        Init();
    }

    /// <summary>
    /// Does nothing unless the filler component exists, and OnCreateWindow adds it on the first
    /// open.
    /// </summary>
    protected void fillText() {
        Beh_FillText4NGUI_Local beh_fill = GetComponent<Beh_FillText4NGUI_Local>();
        if( null != beh_fill ) {
            beh_fill.fillTextNow();
        }
    }
    #endregion
}
