/*
 * Fills a store list window with one row per payment entry and sets its heading. initData picks
 * the title: the passed string, or else a text chosen by whether the player has paid before. It
 * then starts a coroutine that destroys the previous rows, waits a frame, creates a CStoreItem per
 * entry under the grid and asks the grid to lay itself out again. Rows are kept in m_ItemList so
 * the next load can remove them. Opening also enables the top-right window in its all-resources
 * mode, and disabling closes it again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;


/// <summary>
/// 商店。子商店窗口
/// 
/// </summary>
public class CStoreItemWindow : CWindow
{
    public UIGrid m_Grid;
    public UILabel m_title;

    public CStoreItem m_ItemPrefab;
    //滚动条//
    public UIScrollBar bar;
    /// <summary>
    /// Rows created by the coroutine. They are owned here and destroyed in ClearItemList before
    /// each reload.
    /// </summary>
    List<CStoreItem> m_ItemList = new List<CStoreItem>();

    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID,
        GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        Analysisor.sendEvt("Event_StoreWindow_Open");
        CTopRightWindow ctopw = CWindowManager.EnableWindow(ENUMWINDOWID.Win_TopRight, null) as CTopRightWindow;
        ctopw.toAllSrcMode();
        return true;
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender,
        DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        CWindowManager.DisableWindow(ENUMWINDOWID.Win_TopRight, null);
        return false;
    }

    public void initData(List<Vo_Pay> data, String str)
    {
        if (str != null)
        {
            m_title.text = str;
        }
        else
        {
            // data[0] is read only when str is null, so the list must not be empty in that case.
            // Both branches call showTitle, so payTpye does not change the outcome.
            if (data[0].payTpye == 0)
            {
                showTitle();
            }
            else
            {
                showTitle();
            }
        }

        this.StartCoroutine(initData(data));
    }

    private void showTitle()
    {
        // A times_pay of 0 selects Store_Title_S1; any other value selects Store_Title_S1_1.
        Boolean isbuyed = Service.instance.p_getPlayerBasic().voPlayerInfo.times_pay != 0;
        if (!isbuyed)
        {
            m_title.text = StrLoader.instance.getString("Store_Title_S1");
        }
        else
        {
            m_title.text = StrLoader.instance.getString("Store_Title_S1_1");
        }
    }
    private IEnumerator initData(List<Vo_Pay> data)
    {

        if (!bar.enabled)
        {
            bar.enabled = true;
        }
        bar.value = 0;
        ClearItemList();
        // Destroy takes effect at the end of the frame, so waiting one frame keeps the old rows
        // out of the new grid layout.
        yield return null;

        for (int i = 0; i < data.Count; i++)
        {
            var _go = NGUITools.AddChild(m_Grid.gameObject, m_ItemPrefab.gameObject);
            CStoreItem item = _go.GetComponent<CStoreItem>();
            // Each row also receives the first entry of the list as its second argument.
            item.InitData(data[i], data[0]);
            m_ItemList.Add(item);
        }
        m_Grid.repositionNow = true;
    }


    /// <summary>
    /// 清理生成的道具Item
    /// </summary>
    private void ClearItemList()
    {
        foreach (CStoreItem item in m_ItemList)
        {

            UnityEngine.Object.Destroy(item.gameObject);
        }
        m_ItemList.Clear();
    }
}
