/*
 * Store front window with three tabs that feed CStoreItemWindow. Clicking a tab button calls open,
 * which enables the item window, syncs the toggle highlights and loads the gold, gem or activity
 * payment list into it. hadChooseBtn remembers the last loaded tab, so the gold and activity tabs
 * skip reloading when clicked again. The header labels show gold and three item counts; they are
 * refreshed on create and whenever the top-right window raises its gold change event. Closing
 * disables the item window and runs the purchase check.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class CStoreMainWindow : CWindow
{
    /// <summary>
    /// Size of the tab arrays. m_Btns and m_ChkBtns need at least this many entries, matched by
    /// index.
    /// </summary>
    const int btnsCount = 3;

    public CUIButton[] m_Btns;
    ENUMBTNVALUE m_CurtWindowIndex;
    /// <summary>
    /// Last tab whose list was pushed into the item window; open compares against it to avoid
    /// rebuilding the same list.
    /// </summary>
    ENUMBTNVALUE hadChooseBtn;
    public GameObject m_ReturnBtn;

    //窗口选择标签//
    public UIToggle[] m_ChkBtns = new UIToggle[btnsCount];

    public UILabel m_GoldLabel;

    public UILabel m_JxLabel;

    public UILabel m_Gas;

    public UILabel m_FH;

    /// <summary>
    /// Shown for any tracked item the player does not own.
    /// </summary>
    string strZero = "0";

    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID,
        GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        // The everyday window's static flag is set before the base call, so it is set even if
        // creation then fails.
        EverydayWindow ew = CWindowManager.GetWindow(ENUMWINDOWID.Win_Everyday) as EverydayWindow;
        if (ew != null)
        {
            EverydayWindow.m_ToStore = true;
        }
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        // The player's current values are pushed into the labels at once rather than waiting for
        // the first gold change event.
        CWindowManager.EnableWindow(ENUMWINDOWID.Win_TopLeft, this.gameObject);
        Vo_CallBackList vo = Service.instance.p_getPlayerInfo();
        OnGoldChangeFunc(vo);
        return true;
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender,
        DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        // Closing the store also closes the item list window it opened.
        CWindowManager.DisableWindow(ENUMWINDOWID.Win_StoreItemWindow, this.gameObject);
        PPManager.Instance.CheckBuyed();
        return false;
    }

    void Start()
    {
        ListenBtnsClick(m_Btns);
        UIEventListener.Get(m_ReturnBtn).onClick += OnReturnBtnClick;
        CTopRightWindow window = (CTopRightWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_TopRight);
        if (null == window)
        {
            Logcat.LogError("gotwindow fail");
        }
        // Subscribed in Start; the handler keeps the header labels in step with later gold
        // changes.
        window.m_EvtOnGoldChange += OnGoldChangeFunc;
    }

    protected override void OnBtnsClick(GameObject go)
    {
        CUIButton btn = go.GetComponent<CUIButton>();
        open(btn.m_BtnValue, null);
    }


    public void open(ENUMBTNVALUE value, String title)
    {
        // The item window is enabled before the switch, so it opens even for a value that matches
        // no case.
        CStoreItemWindow win = CWindowManager.EnableWindow(ENUMWINDOWID.Win_StoreItemWindow, this.gameObject) as CStoreItemWindow;
        controlCColorEffect(value);

        switch (value)
        {
            case ENUMBTNVALUE.BTN_1://金币//
                {
                    List<Vo_Pay> list_plays;
                    // A repeated click on the already loaded gold tab leaves the list as it is.
                    if (hadChooseBtn != ENUMBTNVALUE.BTN_1)
                    {
                        hadChooseBtn = ENUMBTNVALUE.BTN_1;
                        list_plays = Service.instance.getF_Pays_Gold();
                        win.initData(list_plays, title);
                    }
                    break;
                }
            case ENUMBTNVALUE.BTN_2://宝石//
                {
                    List<Vo_Pay> list_plays;
                    // Unlike the other two tabs, the gem tab reloads on every call.
                    hadChooseBtn = ENUMBTNVALUE.BTN_2;
                    list_plays = Service.instance.getF_Pays_Gem();
                    win.initData(list_plays, title);
                    break;
                }
            case ENUMBTNVALUE.BTN_3://活动//
                {
                    if (hadChooseBtn != ENUMBTNVALUE.BTN_3)
                    {
                        hadChooseBtn = ENUMBTNVALUE.BTN_3;
                        List<Vo_Pay> list_activity = Service.instance.getF_Pays_other();
                        win.initData(list_activity, title);

                    }
                    break;
                }

        }
    }

    void controlCColorEffect(ENUMBTNVALUE value)
    {
        // Exactly one toggle is turned on: the one whose button carries the chosen value.
        for (int i = 0; i < btnsCount; i++)
        {
            if (m_Btns[i].m_BtnValue == value)
            {
                m_ChkBtns[i].value = true;

            }
            else
            {
                m_ChkBtns[i].value = false;
            }
        }
    }
    /*返回*/
    private void OnReturnBtnClick(GameObject go)
    {
        // When PopWindow returns null, the game state moves back to BeforeStart.
        if (null == CWindowManager.PopWindow())
        {
            CGame.instance.ChangeGameState(EnumGameState.BeforeStart, this.gameObject);
        }
    }


    private void OnGoldChangeFunc(Vo_CallBackList vo)
    {
        // Gold is formatted by passing 6 to caculate; the item counts pass 5.
        Beh_DNumber.setDNumber(Beh_DNumber.caculate(vo.voPlayerInfo.gold,6), m_GoldLabel);
        // DJ_13 feeds m_JxLabel, DJ_15 feeds m_Gas and DJ_14 feeds m_FH. A missing key shows "0".
        if (vo.voPlayerInfo.ownItemsH.ContainsKey("DJ_13"))
        {
            Vo_EntyItem entity = (Vo_EntyItem)vo.voPlayerInfo.ownItemsH["DJ_13"];

            Beh_DNumber.setDNumber(Beh_DNumber.caculate(entity.count, 5), m_JxLabel);
        }
        else
        {
            m_JxLabel.text = strZero;
        }
        if (vo.voPlayerInfo.ownItemsH.ContainsKey("DJ_15"))
        {
            Vo_EntyItem entity = (Vo_EntyItem)vo.voPlayerInfo.ownItemsH["DJ_15"];
            Beh_DNumber.setDNumber(Beh_DNumber.caculate(entity.count, 5), m_Gas);
        }
        else
        {
            m_Gas.text = strZero;
        }
        if (vo.voPlayerInfo.ownItemsH.ContainsKey("DJ_14"))
        {
            Vo_EntyItem entity = (Vo_EntyItem)vo.voPlayerInfo.ownItemsH["DJ_14"];
            // This label gets the caculate result as text directly instead of through setDNumber.
            m_FH.text = Beh_DNumber.caculate(entity.count, 5);
        }
        else
        {
            m_FH.text = strZero;
        }
    }
}
