/*
 * A window with two tabs, activities and tasks, sharing one list grid and one detail panel. Each
 * tab fetches its records from the service and either shows the left list and detail panel or,
 * when empty, only the placeholder object. When records exist it spawns one row per record,
 * selects the first sorted record and shows it in the detail panel. Rows of both tabs are tracked
 * in the same list field, which is cleared before every rebuild. When the window is disabled it
 * stops coroutines and updates the activity entry button in the top-right window.
 */
using UnityEngine;
using System.Collections.Generic;

public class CHuoDongWindow : CWindow
{
    public CUIButton[] m_Btns;

    public UIGrid grid;
    public GameObject m_Huodongprfab;
    public GameObject m_MissionPrefab;
    public GameObject kong;
    public CHuoDongEntryBtn m_EntryBtn;

    public CHuoDongItemDetail m_ItemDetail;

    public GameObject m_LeftPanel;
    public UIToggle m_LBtn; //实际挪到头顶按钮1
    public UIToggle m_RBtn; //实际挪到头顶按钮2
    /// <summary>
    /// Holds the row objects spawned by the last rebuild, whichever tab it was; cleared through
    /// clearList before each rebuild.
    /// </summary>
    private List<GameObject> list = new List<GameObject>();


    #region Window
    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }

        return true;
    }
    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        // Stops coroutines started on this window before it is disabled.
        StopAllCoroutines();        

        // m_EntryBtn is set only once initHuoDongData has run, so the check skips the update
        // before that.
        if (null != m_EntryBtn)
        {
            m_EntryBtn.UpdateView ();
        }

        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }

        return true;
    }

    void Start()
    {
        ListenBtnsClick(m_Btns);
        UIEventListener.Get(m_LBtn.gameObject).onClick = OnTogle1Clk;
        UIEventListener.Get(m_RBtn.gameObject).onClick = OnTogle2Clk;
    }

    #endregion

    /// <summary>
    /// 初始化活动界面
    /// </summary>
    public void initHuoDongData()
    {
        // Sets the tab toggles from code so the activity tab shows as selected even when this is
        // called directly.
        m_LBtn.value = true;
        m_RBtn.value = false;

        CTopRightWindow topW = CWindowManager.GetWindow(ENUMWINDOWID.Win_TopRight) as CTopRightWindow;
        // Takes the entry button from the third button of the top-right window so it can be
        // refreshed when this window closes.
        m_EntryBtn = topW.m_Btns[2].GetComponent<CHuoDongEntryBtn>();

        InitHuodongList(CFriendsTopListWindow.s_FriendCount);
    }

    private void InitHuodongList(int theFriendsNum)
    {
        Vo_CallBackChange cb = Service.instance.act_showActivity(theFriendsNum);
        List<Vo_Activity> list = cb.activityList;

        if (list != null && list.Count > 0)
        {
            m_LeftPanel.SetActive(true);
            m_ItemDetail.gameObject.SetActive(true);
            kong.SetActive(false);

            // The placeholder is hidden before the rows are built; the empty branch builds no rows
            // at all.
            resetHuoDongData(list);
        }
        else
        {
            m_LeftPanel.SetActive(false);
            m_ItemDetail.gameObject.SetActive(false);
            kong.SetActive(true);
        }

        fillText();
    }

    public void resetHuoDongData(List<Vo_Activity> data)
    {
        list.clearList();
        // Sorts with the activity comparer, so data[0] after sorting is the record shown first in
        // the detail panel.
        data.Sort(GameSort.sort_activity);

        if (data != null && data.Count > 0)
        {
            for (int i = 0; i < data.Count; i++)
            {
                GameObject obj = NGUITools.AddChild(grid.gameObject, m_Huodongprfab);
                ItemHuoDong item = obj.GetComponent<ItemHuoDong>();
                item.initData(data[i]);
                list.Add(obj);
            }
            // Asks the grid to lay out the newly added rows.
            grid.repositionNow = true;
            m_ItemDetail.refresh(data[0]);
            // Turns on the first row's toggle so the highlighted row matches the detail panel.
            list[0].GetComponent<UIToggle>().value = true;
        }

        fillText();
    }

    /// <summary>
    /// 初始化荣耀任务界面
    /// </summary>
    public void InitMissionData()
    {
        m_LBtn.value = false;
        m_RBtn.value = true;

        Vo_CallBackList cb = Service.instance.p_getPlayerInfo();
        // Tasks come from the player info rather than from a separate activity request.
        if (cb.voPlayerInfo.ownTaskN != null && cb.voPlayerInfo.ownTaskN.Count > 0)
        {
            ResetMissionData(cb.voPlayerInfo.ownTaskN);
            m_LeftPanel.SetActive(true);
            m_ItemDetail.gameObject.SetActive(true);
            kong.SetActive(false);
        }
        else
        {
            m_LeftPanel.SetActive(false);
            m_ItemDetail.gameObject.SetActive(false);
            kong.SetActive(true);
        }

        fillText();
    }

    public void ResetMissionData(List<Vo_TaskN> data)
    {
        list.clearList();
        // Sorts with the task comparer, so the first task after sorting is the one shown in
        // detail.
        data.Sort(GameSort.sort_taskn);

        if (data != null && data.Count > 0)
        {
            for (int i = 0; i < data.Count; i++)
            {
                GameObject obj = NGUITools.AddChild(grid.gameObject, m_MissionPrefab);
                CItemMission item = obj.GetComponent<CItemMission>();
                item.initData(data[i]);
                list.Add(obj);
            }
            grid.repositionNow = true;
            m_ItemDetail.refresh(data[0]);
            list[0].GetComponent<UIToggle>().value = true;
        }

        fillText();
    }

    protected override void OnBtnsClick(GameObject go)
    {
        CUIButton cb = go.GetComponent<CUIButton>();
        ENUMBTNVALUE vlu = cb.m_BtnValue;
        // Only the NO button is handled; other button values are ignored.
        switch (vlu)
        {
            case ENUMBTNVALUE.NO:
                {
                    // Closes this window by popping the window stack; if nothing is left to return
                    // to, the game goes back to the BeforeStart state.
                    if (null == CWindowManager.PopWindow())
                    {
                        CGame.instance.ChangeGameState(EnumGameState.BeforeStart, gameObject);
                    }
                }
                break;
            default:
                break;
        }
    }

    private void OnTogle1Clk(GameObject go)
    {
        // Reloads activities only when the left toggle is on after the click.
        if (m_LBtn.value)
        {
            initHuoDongData();
        }
    }

    private void OnTogle2Clk(GameObject go)
    {
        // Reloads tasks only when the right toggle is on after the click.
        if (m_RBtn.value)
        {
            InitMissionData();
        }
    }
} //end of class CHuoDongWindow
