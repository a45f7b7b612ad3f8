/*
 * Bottom bar with three tabs, each tied to a window ID. Setting mp_CurtWindowIndex highlights that
 * tab's check button, disables the other tab windows and enables the chosen one. Opening the bar
 * restores the last index. Closing it saves the player and disables all tab windows. The return
 * button pops the window stack, and switches to BeforeStart when nothing is popped.
 */
using UnityEngine;

public class CRoleBottomWindow : CWindow
{
    private const int btnsCount = 3;
    private int m_CurtWindowIndex;

    public UIButton m_ReturnBtn;

    /// <summary>
    /// Both arrays need btnsCount entries each, in matching order; valid indices run from 0 to 2.
    /// </summary>
    public CColorEffectOnChecked[] m_ChkBtns = new CColorEffectOnChecked[btnsCount];
    public ENUMWINDOWID[] m_TabWindows = new ENUMWINDOWID[btnsCount];

    public int mp_CurtWindowIndex 
    { 
        get { return m_CurtWindowIndex; } 
        set 
        { 
            m_CurtWindowIndex = value;
            SetBtnChked(m_CurtWindowIndex);
        }
    }

    /// <summary>
    /// Every other tab is disabled before the chosen one is enabled. An index outside 0 to 2 leaves
    /// all tab windows disabled.
    /// </summary>
    private void SetBtnChked(int index)
    {
        for (int i = 0; i < btnsCount; i++)
        {
            m_ChkBtns[i].OnActivate(i == index);

            if (i != index)
            {
                CWindowManager.DisableWindow(m_TabWindows[i], gameObject);
            }

        }

        for (int i = 0; i < btnsCount; i++)
        {
            if (i == index)
            {
                CWindowManager.EnableWindow(m_TabWindows[i], gameObject);
            }
        }
    }

    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }

        SetBtnChked(m_CurtWindowIndex);

        return false;
    }
    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        // The save happens before the base check, so it runs even when the base disable returns
        // false.
        Service.instance.p_savePlayer();

        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
            return false;

        // Close All Sub Windows
        foreach (ENUMWINDOWID win in m_TabWindows)
        {
            CWindowManager.DisableWindow(win, gameObject);
        }

        return false;
    }

    void Start()
    {
        for (int i = 0; i < btnsCount; i++)
        {
            // Start runs once, so each check button gets the handler a single time.
            UIEventListener.Get(m_ChkBtns[i].gameObject).onClick += OnBtnClick;
        }

        UIEventListener.Get(m_ReturnBtn.gameObject).onClick += OnReturnBtnClick;
    }


    private void OnBtnClick(GameObject go)
    {
        // The clicked object needs a CUIButton whose m_Index matches its position in m_TabWindows.
        CUIButton _button = go.GetComponent<CUIButton>();
        mp_CurtWindowIndex = _button.m_Index;
    }

    private void OnReturnBtnClick(GameObject go)
    {
        if (null == CWindowManager.PopWindow())
            CGame.instance.ChangeGameState(EnumGameState.BeforeStart, gameObject);
    }
}
