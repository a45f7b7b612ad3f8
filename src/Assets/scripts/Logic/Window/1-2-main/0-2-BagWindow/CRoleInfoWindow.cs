/*
 * Builds the role screen: a draggable, self-centring list of role items created from the service's
 * role list, a 3D model view, a stats panel, and buy and level-up buttons that act on whichever
 * role sits in the centre. Creating the window rebuilds the list from Service data and centres the
 * player's current role. Each drag that ends on a different item goes through SetCenterItem, which
 * stores it in m_CurtItem, restarts the model animation, equips that role through the service and
 * refreshes every panel. Buy and level-up calls return a Vo_CallBackChange whose error list
 * decides between showing a prompt window and refreshing the view from the returned player data.
 * m_CurtItem is read by nearly every method and must be set before any refresh runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//人物界面
public class CRoleInfoWindow : CWindow
{
    const string baoshi = "baoshi";
    const string icon_coin = "icon_coin";
    const float autoBG_H_A = 113;
    const float autoBG_H_B = 165;
    public UIGrid m_UIGrid;                                      //装所有Item的Grid
    public UnityEngine.GameObject m_ItemPrefab;                  //Item预设
    /// <summary>
    /// Cached result of role_strengThenOrRole. InitRoleListInfo reads its roles and its owned-role
    /// table, and UpdateView overwrites its voPlayerInfo after each successful purchase or upgrade
    /// so later lookups see the new data.
    /// </summary>
    Vo_CallBackList m_VoInfo;                                    //容器界面所有信息
    CRoleItem m_CurtItem;
    /// <summary>
    /// Rebuilt by InitRoleListInfo. BoradcastEquipedRole walks this list so each item can toggle
    /// its own selection image.
    /// </summary>
    List<CRoleItem> m_RoleList = new List<CRoleItem>();          //所有CRoleItem的引用

    public UICenterOnChild m_CenterOnChild;                      //可以Center的脚本
    public UIScrollView m_DragPanel;                             //拖动的panel
    public CUIButton m_LevelUpBtn;                               //升级按钮
    public UnityEngine.GameObject m_LevelTop;                    //角色等级已满
    public CRoleModelWindow m_ModelWindow;
    public CUIButton m_BuyBtn;//购买按钮
    public CUIButton m_BoughtBtn;//购买换绿色按钮
    public CUIButton weiGouMai;//购买之前
    public CUIButton m_LastUseTime;
    public CRoleLvView m_InfoView;                               //底下信息actor
    private CStoreMainWindow sm;
    public UISprite autoBG;
    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
            return false;

        //当拖动停止时检查谁最接近中心
        m_DragPanel.onDragFinished += new UIScrollView.OnDragFinished(UpdateCenterItem);

        RefreshWindow();

        // Must be started after RefreshWindow, because RefreshWindow ends in OnCenterItemChanged,
        // whose StopAllCoroutines would otherwise cancel this coroutine.
        StartCoroutine(InitSetCenterItem());

        return false;
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
            return false;

        //视窗关闭把事件注册移除
        m_DragPanel.onDragFinished -= new UIScrollView.OnDragFinished(UpdateCenterItem);

        return false;
    }

    public override void RefreshWindow()
    {
        InitDataList();
    }

    void Start()
    {
        // Start runs once per component, so these click handlers are added only once, unlike the
        // drag handler, which is re-added on each create.
        UIEventListener.Get(m_BuyBtn.gameObject).onClick += OnBuyBtnClick;           //购买
        UIEventListener.Get(m_LevelUpBtn.gameObject).onClick += OnLvlupBtnClick;
        Analysisor.sendEvt("Event_RoleInfoWoindow_Open");
    }

    void InitDataList()
    {
        m_VoInfo = Service.instance.role_strengThenOrRole();
        InitRoleListInfo();
    }

    //每帧运行一次保证第一次Item正确显示
    //出发UpdateCenterItem函数->UpdateCenterItem函数触发CenterOnChild里的OnCenterSelect方法等等
    IEnumerator InitSetCenterItem()
    {
        // Waiting one frame lets the grid apply the repositionNow flag set in InitRoleListInfo, so
        // the centre is computed from the final item positions.
        yield return null;
        m_CenterOnChild.CenterOn(m_CurtItem.transform);



    }

    void InitRoleListInfo()
    {
        // Old items are destroyed first so that a refresh does not stack a second copy of the list
        // in the grid.
        ClearItemList();

        List<Vo_Role> allRoles = m_VoInfo.roles;
        foreach (Vo_Role role in allRoles)
        {
            // Each listed role is looked up in the owned-role table by roleId, so the table must
            // hold a Vo_EntyRole for every roleId in the list.
            Vo_EntyRole er = (Vo_EntyRole)m_VoInfo.voPlayerInfo.ownRolesH[role.roleId];

            if (er.canShow())
            {
                UnityEngine.GameObject item = NGUITools.AddChild(m_UIGrid.gameObject, m_ItemPrefab.gameObject);
                CRoleItem tab = item.GetComponent<CRoleItem>();
                tab.Init(er);
                m_RoleList.Add(tab);

                // The item whose roleId equals the player's currRoleId becomes the starting centre
                // item.
                if (m_VoInfo.voPlayerInfo.currRoleId == tab.vo.roleId)
                {
                    m_CurtItem = tab;
                }
            }

        }
        // This only flags the grid; the actual reposition happens on its next update, which is why
        // InitSetCenterItem centres again one frame later.
        m_UIGrid.repositionNow = true;

        SetCenterItem(m_CurtItem);

    }

    void ClearItemList()
    {
        foreach (CRoleItem _Item in m_RoleList)
        {
            UnityEngine.Object.Destroy(_Item.gameObject);
        }
        m_RoleList.Clear();
    }

    //拖动停止事件触发，设置CurtItem对象
    public void UpdateCenterItem()
    {
        //获取CenterOnChild组件的centeredObject属性(当前在中心位置的Item)
        CRoleItem newCurtItem = m_CenterOnChild.centeredObject.GetComponent<CRoleItem>();
        // Ending a drag on the item that is already centred changes nothing, so the sound, model
        // reload and service calls are skipped.
        if (newCurtItem == m_CurtItem) { return; }

        SoundManager.PlaySound("A6");
        //设置当前CurtItem
        SetCenterItem(newCurtItem);
        // Re-runs the scale animation on every foreground sprite of each stats bar so the new
        // values animate in.
        playProgressScaleAni();
    }
    void playProgressScaleAni()
    {
        foreach (CProgressBar _bar in m_InfoView.m_ProgressBars)
        {
            foreach (Transform t in _bar.m_ForeSprites)
            {
                ProgressBarScaleAni.GetInstence().startAniByScale(t.gameObject);
            }
        }
    }

    void SetEquipRole(string strRoleID)
    {
        // The service call equips the role; only an empty error list makes the items update their
        // selection images.
        Vo_CallBackChange vcbcRole = Service.instance.role_changeRole(strRoleID);
        if (vcbcRole.error.Count == 0)
        {
            BoradcastEquipedRole(strRoleID);
        }
    }

    void BoradcastEquipedRole(string strRoleID)
    {
        foreach (CRoleItem _Item in m_RoleList)
        {
            _Item.SetSelectedRoleID(strRoleID);
        }
    }

    void SetCenterItem(CRoleItem item)
    {
        // A null item, or an item without a vo, is ignored.
        if (null != m_CenterOnChild && null != item && item.vo != null)
        {
            m_CenterOnChild.CenterOn(item.transform);

            // This marks only this item as selected. Other items lose their mark later, when
            // UpdateViewData_Base equips the role and BoradcastEquipedRole reaches them.
            item.SetSelectedRoleID(item.vo.roleId);
            OnCenterItemChanged(item);
        }

    }

    void OnCenterItemChanged(CRoleItem item)
    {
        m_CurtItem = item;
        // Stops the previous role's playAni so that its delayed OpenTouchCollider4Role cannot fire
        // for a model that has since been replaced. It also stops any other coroutine running on
        // this window.
        StopAllCoroutines();
        StartCoroutine(playAni(item.vo.roleId));
        UpdateViewData(false);
    }

    IEnumerator playAni(string id)
    {
        GameObject tem;
        tem = m_ModelWindow.SetModel(id);

        // The time returned by OnVictoryOnce is used as the wait, so the touch collider opens only
        // after that delay has passed.
        float time = tem.GetComponent<PlayerAnimation>().OnVictoryOnce();

        yield return new WaitForSeconds(time);

        m_ModelWindow.OpenTouchCollider4Role();
    }
    ///*OnlyForLv为true就只刷新等级相关累心*/
    void UpdateViewData(bool onlyForLv)
    {
        // The level config is looked up by the item's current level and the base config by roleId;
        // both feed the stats panel and the button states.
        Vo_LevelConfig vLevel = Service.instance.f_getLevelConfig(m_CurtItem.vo.level);
        Vo_Role vBaseInfo = Service.instance.f_getRole(m_CurtItem.vo.roleId);

        Vo_PlayerInfo pInfo = Service.instance.p_getPlayerInfo().voPlayerInfo;
        Vo_EntyRole er = pInfo.ownRolesH[vBaseInfo.roleId] as Vo_EntyRole;

        m_InfoView.SetInfo(vLevel, vBaseInfo, m_CurtItem.vo);
        bool isOwned = m_CurtItem.vo.unlock;


        // A level-up passes true, which skips the buy, equip and trial views. A full refresh
        // (false) also re-equips the role.
        if (!onlyForLv)
        {
            UpdateViewData_Base(vBaseInfo, isOwned, er);
            UpdateViewData_TiYan();
        }

        UpdateViewData_TopLv(vLevel, vBaseInfo, isOwned, er);
        fillText();//让语言刷新

    }

    void UpdateViewData_TopLv(Vo_LevelConfig vLevel, Vo_Role vBaseInfo, bool isOwned, Vo_EntyRole er)
    {
        // Example: at level 10 with levelMax 10, m_LevelTop shows and the upgrade button hides. At
        // level 9 the button shows with that level's cost. An unowned role shows neither.
        bool isTopLv = (m_CurtItem.vo.level == vBaseInfo.levelMax) ? true : false;

        m_LevelTop.SetActive(isTopLv && isOwned);
        m_LevelUpBtn.gameObject.SetActive(!isTopLv && isOwned);

        if (!isTopLv)
        {
            //升级按钮
            if (null == sm) { sm = CWindowManager.GetWindow(ENUMWINDOWID.Win_Store) as CStoreMainWindow; }

            // The cost and the currency sprite come from the config of the current level, which is
            // the price shown for upgrading from it.
            m_LevelUpBtn.SetText(Beh_DNumber.caculate(vLevel.nLevelConsumptionNum, 5));
            m_LevelUpBtn.m_Sprite.spriteName = vLevel.nLevelConsumptionId;

        }

    }

    bool UpdateViewData_Base(Vo_Role vBaseInfo, bool isOwned, Vo_EntyRole er)
    {

        // As a result, every full refresh equips the centred role through the service.
        SetEquipRole(m_CurtItem.vo.roleId);

        bool isTopLv = (m_CurtItem.vo.level == vBaseInfo.levelMax) ? true : false;
        // The buy button appears only for a role that is below max level, not owned and not
        // hidden. Hidden roles instead show weiGouMai while experienceNum is above zero.
        m_BuyBtn.gameObject.SetActive(!isTopLv && !isOwned && !vBaseInfo.hide);

        if (!isOwned)
        {
            m_BuyBtn.m_Sprite.spriteName = vBaseInfo.unlock_Id;

            if (null == sm) { sm = CWindowManager.GetWindow(ENUMWINDOWID.Win_Store) as CStoreMainWindow; }

            m_BuyBtn.SetText(Beh_DNumber.caculate(vBaseInfo.unlock_Num, 5));

        }

        weiGouMai.gameObject.SetActive(!isTopLv && !isOwned && vBaseInfo.hide && er.experienceNum > 0);
        // The label text is set even when the button is hidden.
        weiGouMai.SetText(string.Format(StrLoader.instance.getString("RoleInfo_S17"), er.experienceNum));

        return isOwned;
    }
    void UpdateViewData_TiYan()
    {
        // An experienceNum above zero keeps the background at y scale 1 and shows the count label;
        // zero stretches the background to 1.460177 and hides the label.
        int num = (m_VoInfo.voPlayerInfo.ownRolesH[m_CurtItem.vo.roleId] as Vo_EntyRole).experienceNum;
        bool isTY = (num > 0) ? true : false;
        autoBG.transform.localScale = new UnityEngine.Vector3(autoBG.transform.localScale.x, isTY ? 1 : 1.460177f, autoBG.transform.localScale.z);


        m_LastUseTime.gameObject.SetActive(isTY);
        string tem1 = StrLoader.instance.getString("RoleInfo_S18_1");
        tem1 = string.Format(tem1, num);
        m_LastUseTime.m_Label.text = tem1;


    }
    void RoleLevelUp()
    {
        // m_voRole and vo are the same field, so this upgrades the centred role. Passing true to
        // UpdateViewByVcbc limits the refresh to level-related views.
        Vo_CallBackChange vcbc = Service.instance.role_upGradeRole(m_CurtItem.m_voRole.roleId, false);
        UpdateViewByVcbc(vcbc, true);
        if (vcbc.error.Count == 0)
        {
            SoundManager.PlaySound("A10");
            Analysisor.sendEvt("Event_RoleInfoWoindow_LevelUpRole_Success", m_CurtItem.vo.roleId);
        }
        else
        {
            Analysisor.sendEvt("Event_RoleInfoWoindow_LevelUpRole_Error", vcbc.error[0]);
        }
    }

    //按下Msg对话框的按钮之后的回调
    public void dlgCallBack(ENUMBTNVALUE btnvalue)
    {
        Logcat.LogError(btnvalue);
    }
    public void dlgCallBackOnMsgPay(ENUMBTNVALUE btnvalue)
    {
        Logcat.LogError(btnvalue);
    }

    public void ChooseBuydlgCallBack(ENUMBTNVALUE btnvalue)
    {
        // The choice window is closed before any branch is taken, including the BTN_0 return.
        CWindowManager.DisableWindow(ENUMWINDOWID.Win_BuyChoose, gameObject);

        if (btnvalue == ENUMBTNVALUE.BTN_0)
        {

            return;
        }
        Vo_CallBackChange vcbc = null;

        // BTN_1 and BTN_2 buy the role through two different service calls, and both results go
        // through the same error-or-refresh path as the buy button.
        if (btnvalue == ENUMBTNVALUE.BTN_1)
        {
            vcbc = Service.instance.role_buyRoleENum(m_CurtItem.vo.roleId, false);
        }
        else if (btnvalue == ENUMBTNVALUE.BTN_2)
        {
            vcbc = Service.instance.role_unlockRole(m_CurtItem.vo.roleId);
        }
        UpdateViewByVcbc(vcbc, false);

    }
    public void ConditionPayCallBack(ENUMBTNVALUE btnvalue)
    {
        CWindowManager.DisableWindow(ENUMWINDOWID.Win_Prompt, gameObject);
        if (btnvalue == ENUMBTNVALUE.BTN_0)
        {

            return;
        }
        Vo_CallBackChange vcbc = null;
        if (btnvalue == ENUMBTNVALUE.YES)
        {

        }
        else if (btnvalue == ENUMBTNVALUE.NO)
        {

        }
    }


    void UpdateViewByVcbc(Vo_CallBackChange vcbc, bool isLvUp)
    {
        // Only the first error is handled, and the method then returns, so the cached data and
        // views stay as they were.
        if (vcbc.error.Count > 0)
        {
            SoundManager.PlaySound("A0");
            string err = vcbc.error[0];
            // exception_1 and exception_9 open gold and gem prompts tied to this window's
            // GameObject, and exception_2 opens a buy prompt; any other code only plays the error
            // sound.
            switch (err)
            {
                case "exception_1":
                    PromptWindowManger.showCPromptWindow_needGold(err, this.gameObject);
                    break;
                case "exception_9":
                    PromptWindowManger.showCPromptWindow_needGem(err, this.gameObject);
                    break;
                case "exception_2":
                    PromptWindowManger.showCPromptWindow_needBuy(err);
                    break;

            }
            return;
        }
        UpdateView(vcbc, isLvUp);
    }


    void ShowMsgPay(Vo_Pay theVo)
    {
        // Opens the pay message window in mode A with dlgCallBackOnMsgPay as its callback, then
        // disables the top-right window.
        CJustBuyWindow_Msg tempWin = (CJustBuyWindow_Msg)CWindowManager.EnableWindow(ENUMWINDOWID.Win_JustBuy_MsgPay, this.gameObject);
        tempWin.Show_Mode_A();
        tempWin.SetAlertInfo_A(StrLoader.instance.getString("JustBuy_S1"), theVo, dlgCallBackOnMsgPay);
        //把除自己以外的界面【取消激活】。
        CWindowManager.DisableWindow(ENUMWINDOWID.Win_TopRight, this.gameObject);
    }



    void UpdateView(Vo_CallBackChange vcbc, bool isLvUp)
    {
        // Both the cached player info and the centred item's vo are replaced from the result. The
        // vo setter refreshes the item's lock overlay and avatar before the panels redraw.
        m_VoInfo.voPlayerInfo = vcbc.voPlayerInfo;
        m_CurtItem.vo = vcbc.voPlayerChange.c_voEntyRole;
        UpdateViewData(isLvUp);
        // The top-right window is refreshed after every successful change.
        CTopRightWindow lightWin = (CTopRightWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_TopRight);
        lightWin.RefreshWindow();
    }
    void OnLvlupBtnClick(GameObject go)
    {
        RoleLevelUp();
        fillText();
    }
    void OnBuyBtnClick(GameObject go)
    {
        // Buying uses role_unlockRole with a full refresh (false), so after a successful purchase
        // the buy button hides and the role is equipped.
        Vo_CallBackChange vcbc = Service.instance.role_unlockRole(m_CurtItem.vo.roleId);
        UpdateViewByVcbc(vcbc, false);
        if (vcbc.error.Count == 0)
        {
            SoundManager.PlaySound("A9");
            Analysisor.sendEvt("Event_RoleInfoWoindow_BuyRole_Success", m_CurtItem.vo.roleId);
        }
        else
        {
            Analysisor.sendEvt("Event_RoleInfoWoindow_BuyRole_Error", vcbc.error[0]);
        }
        fillText();
    }

}
