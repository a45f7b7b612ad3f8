/*
 * Vehicle selection screen built on CWindow. Each real open rebuilds a scrolling list with one
 * CCarrierItem for each vehicle whose owned entry allows showing. It then picks a starting item,
 * centers it, and fills the info view, model and buttons through the UpdateViewData coroutine.
 * m_CurtItem is the shared selection: dragging to a new item, buying and upgrading all read or
 * replace it before a refresh. Every refresh for a newly centered item also asks the service to
 * equip that vehicle and tells all items which ID is equipped. Buying and upgrading go through the
 * service, turn error keys into gold or gem prompts, and send analytics events.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarrierWindow : CWindow
{
    #region trys

    /// <summary>
    /// Set by each UpdateViewData to the static data of the centered vehicle; the BTN_1 handler
    /// does nothing until it is set.
    /// </summary>
    private Vo_Vehicles chooceVehicles;

    /// <summary>
    /// Divided by 150 to give the trial background's y scale: 150/150 = 1 when trial uses are
    /// shown, and 200/150 ≈ 1.33 otherwise.
    /// </summary>
    private const float autoBG_H_A = 150;

    private const float autoBG_H_B = 200;

    /// <summary>
    /// The selected item; the buy, upgrade, equip and model code all act on its vo.id.
    /// </summary>
    private CCarrierItem m_CurtItem;                                                        ///< 当前显示的载具
    public UICenterOnChild m_CenterOnChild;															///< 选中

    public UILabel vehicleCount;

    public UILabel useCount;

    public CUIButton btn_UseCount;																///< 右上角显示使用次数

    public vehicleInfoView m_InfoView;																///< 属性信息

    public UIGrid carrierList;																		///< 载具列表
    public GameObject carrierPrefab;																///< 每项一个载具

    public CRoleModelWindow m_CRoleModelWindow;															///< 载具预览

    public Transform modelBigShadow;																///< 投影大小调

    public UICenterOnChild uiCenter;																///< 中心跳转

    public UIScrollView mDrag;

    public int index;

    /// <summary>
    /// Index 0 is the buy button and index 2 the upgrade button, as UpdateViewData_Base and
    /// UpdateViewData_TopLv use them; all of them are wired to OnBtnsClick.
    /// </summary>
    public CUIButton[] btns;

    public GameObject m_LevelTop;																	///< 满级显示

    public CUIButton weiGongKai;																	///< 未开启提示

    public GameObject skillIcon;

    CStoreMainWindow sm;

    public UISprite autoBG;

    #endregion

    #region 数据和方法声明
    /// <summary>
    /// Items owned by this window; they are destroyed and the list is cleared before each rebuild.
    /// </summary>
    private List<CCarrierItem> itemList = new List<CCarrierItem>();									///< 载具列表

    #endregion
    #region C#提供的接口
    #endregion
    #region Mono提供的接口
    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, CWindow.DgtOnWindowActive callBackAfterActive)
    {
        // The base returns false when the window was already open or the ID is not this window's,
        // so list building and the drag subscription run only on a real open.
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }

        AdjustResolution();

        // Added on each open and removed in OnDisableWindow, which keeps a single subscription
        // across reopenings.
        mDrag.onDragFinished += UpdateCenterItem;

        // 初始化滚动条信息
        init();

        // 设置按钮回调
        initButton();

        // 初始化窗口
        StartCoroutine(UpdateViewData_Init());

        return true;
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, CWindow.DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
            return false;

        mDrag.onDragFinished -= UpdateCenterItem;

        return true;
    }

    private void Start()
    {
        // Unity calls Start only the first time the object is enabled, so this event is sent once
        // per instance and not on every open.
        Analysisor.sendEvt("Event_CarrierWindow_Open");
    }
    #endregion


    #region 数据窗口展示
    private void initButton()
    {
        ListenBtnsClick(btns);
    }

    // 清空载具缓存和面板上的载具item
    private void ClearItemList()
    {
        foreach (CCarrierItem item in itemList)
        {
            Destroy(item.gameObject);
        }

        itemList.Clear();
    }

    // 初始化界面数据
    private void init()
    {
        ClearItemList();

        // Each entry is looked up by id in the player's owned-vehicle table, and entries whose
        // canShow is false get no item.
        Vo_CallBackList callBackList = Service.instance.v_seatDriving();

        Hashtable h_OwnVehicles = Service.instance.p_getPlayerInfo().voPlayerInfo.ownVehiclesH;

        for (int i = 0; i < callBackList.vehicles.Count; ++i)
        {
            Vo_Vehicles vehicle = callBackList.vehicles[i];

            Vo_EntyVehicles vo_Enty = h_OwnVehicles[vehicle.id] as Vo_EntyVehicles;

            if (!vo_Enty.canShow())
            {
                continue;
            }

            GameObject theNewItemGO = NGUITools.AddChild(carrierList.gameObject, carrierPrefab);

            if (theNewItemGO != null)
            {
                CCarrierItem theItem = theNewItemGO.GetComponent<CCarrierItem>();
                if (theItem != null)
                {
                    theItem.UpdateItemInfo(vo_Enty);
                    itemList.Add(theItem);

                    // The equipped vehicle wins; otherwise the vehicle at index 0 is used.
                    // Example: with A, B and C listed and B equipped, A is chosen first and then
                    // replaced by B.
                    if (vehicle.id == Service.instance.p_getPlayerBasic().voPlayerInfo.currVehicleId)
                    {
                        m_CurtItem = theItem;
                    }
                    else
                    {
                        if (i == 0)
                        {
                            m_CurtItem = theItem;
                        }
                    }
                }
            }
        }

        // 重新排列
        carrierList.repositionNow = true;

        // The grid is flagged to reposition just before this call, and NGUI applies that on a
        // later update; that is why UpdateViewData_Init centers again. This call also starts a
        // first UpdateViewData through OnCenterItemChanged.
        SetCenterItem(m_CurtItem);
    }

	/// <summary>
	/// Loads the selected vehicle into the preview. ZJ_6 is shown at 0.7 scale and ZJ_4 gets its
	/// own shadow height; every other id uses unit scale and the common shadow height.
	/// </summary>
	void AdjustmentModelWindow(){
		Vector3 scale = Vector3.one;
		if (m_CurtItem.vo.id == "ZJ_6") {
			scale = new Vector3 (0.7f, 0.7f, 0.7f);
		}		
		
		m_CRoleModelWindow.SetModel( m_CurtItem.vo.id, false, scale);
		if (m_CurtItem.vo.id == "ZJ_4") {
			modelBigShadow.transform.localPosition = new Vector3(0, -0.6151462f, 0);
		}else{
			modelBigShadow.transform.localPosition = new Vector3(0, -0.5771774f, 0);
		}
	}
    #endregion

    #region 载具购买逻辑
    /// <summary>
    /// 载具购买选择显示窗口回调
    /// </summary>
    /// <param name="btnvalue"></param>
    public void CBuyChooseWindow_CallBack(ENUMBTNVALUE btnvalue)
    {
        // Looked up before the switch; if it is null, both purchase cases do nothing.
        Vo_Vehicles currentVehicle = Service.instance.f_getVehicle(m_CurtItem.vo.id);

        Vo_CallBackChange callBackChange = null;
        bool isSuccess = false;

        switch (btnvalue)
        {
            // BTN_0 makes no purchase.
            case ENUMBTNVALUE.BTN_0:
                break;
            case ENUMBTNVALUE.BTN_1:
                {
                    if (currentVehicle != null)     /// 货币购买载具接口
                    {
                        // On error the first key is logged and passed to the gold prompt, whatever
                        // the key is.
                        callBackChange = Service.instance.v_buyVehiclesENum(currentVehicle.id);
                        if (callBackChange.error.Count > 0)
                        {
                            Logcat.LogError(callBackChange.error[0]);
							PromptWindowManger.showCPromptWindow_needGold(callBackChange.error[0],this.gameObject);
                        }
                        else
                        {
                            isSuccess = true;
                        }
                    }
                    break;
                }
            case ENUMBTNVALUE.BTN_2:
                {
                    if (currentVehicle != null)     /// 元宝购买载具接口
                    {
                        // Only exception_1 and exception_9 open a prompt, for gold and gem
                        // respectively; any other key just plays the error sound and is reported
                        // to analytics.
                        callBackChange = Service.instance.unlockVehicle(currentVehicle.id);
                        if (callBackChange.error.Count > 0)
                        {
                            SoundManager.PlaySound("A0");

                            string key = callBackChange.error[0];

                            switch (key)
                            {
                                case "exception_1":
								PromptWindowManger.showCPromptWindow_needGold(key, this.gameObject);
                                    break;
                                case "exception_9":
								PromptWindowManger.showCPromptWindow_needGem(key, this.gameObject);
                                    break;
                            }
                            Analysisor.sendEvt("Event_CarrierWindow_BuyCarrier_Error", key);
                        }
                        else
                        {
                            isSuccess = true;
                            Analysisor.sendEvt("Event_CarrierWindow_BuyCarrier_Success", currentVehicle.id);
                            SoundManager.PlaySound("A9");
                        }
                    }
                    break;
                }
            default:
                break;
        }

        // The item's entity is replaced with the one the service returned before the refresh, so
        // UpdateViewData sees the new unlock state.
        if (isSuccess)
        {
            m_CurtItem.vo = callBackChange.voPlayerChange.c_voEntyVehicles;
            AfterBuyOrLvlUpSuccess(false);
        }
    }



    /// <summary>
    /// 载具成功购买/升级的响应：刷新右上角的窗口
    /// </summary>
    private void AfterBuyOrLvlUpSuccess(bool isLvUp)
    {
        // The cast assumes the Win_TopRight registration is a CTopRightWindow; it is refreshed so
        // it shows the state after the purchase or upgrade.
        CTopRightWindow topRight = (CTopRightWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_TopRight);
        topRight.RefreshWindow();

        // With isLvUp true, UpdateViewData skips equipping, the buy and trial display and the
        // model, and updates only the stats, the level badge and the upgrade button.
        StartCoroutine(UpdateViewData_AfterBuy(isLvUp));
    }


    /// <summary>
    /// 显示提示窗口
    /// </summary>
    private void ShowMsgPay(Vo_Pay theVo) {
        // Opens the pay message in mode A with dlgCallBackOnMsgPay as its button callback, and
        // closes the top-right window while the message is shown.
        CJustBuyWindow_Msg window3 = (CJustBuyWindow_Msg)CWindowManager.EnableWindow(ENUMWINDOWID.Win_JustBuy_MsgPay, this.gameObject);
        window3.Show_Mode_A();
        window3.SetAlertInfo_A(StrLoader.instance.getString("JustBuy_S1"), theVo,
            dlgCallBackOnMsgPay);

        CWindowManager.DisableWindow(ENUMWINDOWID.Win_TopRight, this.gameObject);
    }
	
	public void dlgCallBackOnMsgPay (ENUMBTNVALUE btnvalue) {
		// Only logs the value of the pressed button.
		Logcat.LogError(btnvalue);
	}
    #endregion

    #region 载具物件窗口按钮回调
    protected override void OnBtnsClick(GameObject go)
    {
        // Every button passed to ListenBtnsClick must carry a CUIButton, because its m_BtnValue
        // chooses the action.
        CUIButton currentClicked = go.GetComponent<CUIButton>();

        switch (currentClicked.m_BtnValue)
        {
            case ENUMBTNVALUE.BTN_1:
                {
                    if (chooceVehicles != null)
                    {
                        // The buy button reuses the BTN_2 path of CBuyChooseWindow_CallBack, which
                        // is the unlockVehicle call.
                        CBuyChooseWindow_CallBack(ENUMBTNVALUE.BTN_2);
                    }
                    break;
                }
            case ENUMBTNVALUE.BTN_4:
                {
                    // Opens the store window and has it open with BTN_3.
                    CStoreMainWindow storeWindow = (CStoreMainWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_Store, gameObject); storeWindow.open(ENUMBTNVALUE.BTN_3, null);
                    break;
                }
            case ENUMBTNVALUE.BTN_5:
                {
                    // Unlike a purchase, an upgrade does not replace the item's vo; the refresh
                    // reads the new level from the player's owned-vehicle table.
                    Vo_CallBackChange callBackChange = Service.instance.v_upgrade(m_CurtItem.vo.id);

                    if (callBackChange.error.Count > 0)
                    {
                        SoundManager.PlaySound("A0");

                        string key = callBackChange.error[0];

                        // Every upgrade error is reported to analytics; only exception_1 and
                        // exception_9 open a prompt.
                        Analysisor.sendEvt("Event_CarrierWindow_LevelUpCarrier_Error", callBackChange.error[0]);

                        switch (key)
                        {
                            case "exception_1":
						PromptWindowManger.showCPromptWindow_needGold(key, this.gameObject);
                                break;
                            case "exception_9":
						PromptWindowManger.showCPromptWindow_needGem(key,this.gameObject);
                                break;
                        }
                    }
                    else
                    {
                        SoundManager.PlaySound("A10");

                        Analysisor.sendEvt("Event_CarrierWindow_LevelUpCarrier_Success", m_CurtItem.vo.id);

                        AfterBuyOrLvlUpSuccess(true);
                        break;
                    }

                    break;
                }
        }
    }
    #endregion

    #region 界面展示
    /// <summary>
    /// Waits for the full refresh, then one more frame, then centers again, so the scroll position
    /// matches the grid after its reposition.
    /// </summary>
    private IEnumerator UpdateViewData_Init()
    {
        yield return StartCoroutine(UpdateViewData(false));

        yield return null;

        if (m_CurtItem != null)
        {
            m_CenterOnChild.CenterOn(m_CurtItem.transform);
        }
    }

    private IEnumerator UpdateViewData_AfterBuy(bool isLvUp)
    {
        yield return StartCoroutine(UpdateViewData(isLvUp));
    }

    /// <summary>
    /// Spread over several frames with yield return null, and does nothing when no item is
    /// selected.
    /// </summary>
    private IEnumerator UpdateViewData(bool isLvUp)
    {
        if (m_CurtItem != null)
        {
            Vo_PlayerInfo pi = Service.instance.p_getPlayerInfo().voPlayerInfo;

            Vo_Vehicles vBaseInfo = Service.instance.f_getVehicle(m_CurtItem.vo.id);

            chooceVehicles = vBaseInfo;

            // The owned entry is read fresh from player info rather than from the item, which is
            // how upgrade results show up here.
            Vo_EntyVehicles voEnty = pi.ownVehiclesH[m_CurtItem.vo.id] as Vo_EntyVehicles;

            m_InfoView.SetInfo(vBaseInfo, voEnty);

            yield return null;

            // Ownership comes from the item's own entity, which a purchase replaces.
            bool isOwned = m_CurtItem.vo.unlock;

            if (!isLvUp)
            {
                // This calls setEquipCar, so every non-upgrade refresh equips the centered vehicle
                // through the service.
                UpdateViewData_Base(vBaseInfo, isOwned, voEnty);

                UpdateViewData_TiYan(voEnty, isOwned);

                AdjustmentModelWindow();

                yield return null;
				
				m_CRoleModelWindow.Ani_AutoRotation(new Vector3(0, 0.1f, 0));
            }

            UpdateViewData_TopLv(vBaseInfo, isOwned, voEnty);

            skillIcon.SetActive(vBaseInfo.skill);
        }

        yield return null;
    }


    /// <summary>
    /// 载具基础信息设置
    /// </summary>
    private void UpdateViewData_Base(Vo_Vehicles vBaseInfo, bool isOwned, Vo_EntyVehicles voEnty)
    {
        /// 装备按钮
        setEquipCar(m_CurtItem);

        bool isHighest = voEnty.level == vBaseInfo.maxLevel ? true : false;

        // The buy button shows only for a vehicle that is not owned, not at max level and not
        // hidden; its sprite and price come from unlock_Id and unlock_Num.
        btns[0].gameObject.SetActive(!isHighest && !isOwned && !vBaseInfo.hide);

        if (!isOwned)
        {
            btns[0].m_Sprite.spriteName = vBaseInfo.unlock_Id;
            btns[0].SetText(Beh_DNumber.caculate(vBaseInfo.unlock_Num, 5));
        }
				
		// A hidden, unowned vehicle with trial uses left shows this notice instead, with useNum in
		// its text; the text is set even when the notice is hidden.
		weiGongKai.gameObject.SetActive( !isHighest && !isOwned && vBaseInfo.hide && voEnty.useNum > 0);
		weiGongKai.SetText(string.Format( StrLoader.instance.getString("CarrierWindow_S6"), voEnty.useNum));
    }


    /// <summary>
    /// 体验设置
    /// </summary>
    private void UpdateViewData_TiYan(Vo_EntyVehicles voEnty, bool isOwned)
    {
        int useTime = voEnty.useNum;

        // Trial info shows only for an unowned vehicle with at least one use left. Example: not
        // owned with useNum 3 gives y scale 1 and a visible count button; an owned vehicle gives
        // 1.33 and a hidden button.
        bool isShow = !isOwned && useTime > 0 ? true : false;

        autoBG.transform.localScale = new Vector3(autoBG.transform.localScale.x, isShow ? autoBG_H_A / 150 : autoBG_H_B / 150, autoBG.transform.localScale.z);

        btn_UseCount.gameObject.SetActive(isShow);

        string str = StrLoader.instance.getString("RoleInfo_S18_1");

        str = string.Format(str, useTime);

        useCount.text = str;
    }


    /// <summary>
    /// 右上角的满级标识
    /// </summary>
    private void UpdateViewData_TopLv(Vo_Vehicles vBaseInfo, bool isOwned, Vo_EntyVehicles voEnty)
    {
        // The max badge needs both max level and ownership, and the upgrade button shows for owned
        // vehicles below max level.
        bool isHighest = voEnty.level == vBaseInfo.maxLevel ? true : false;

        m_LevelTop.SetActive(isHighest && isOwned);

        btns[2].gameObject.SetActive(!isHighest && isOwned);

        if (!isHighest)
        {
            // The price is for the next level: at level 3 the cost is getUpgradeGlod(4).
            btns[2].m_Label.text = Beh_DNumber.caculate(vBaseInfo.getUpgradeGlod(voEnty.level + 1), 5);
			btns[2].m_Sprite.spriteName = "DJ_12";
        }
    }
    #endregion

    #region 滚动选中功能

    /// <summary>
    /// 设置当前选择的载具item，并滚动到这个位置
    /// </summary>
    /// <param name="item"></param>
    private void SetCenterItem(CCarrierItem item)
    {
        // Null is ignored, so an empty list leaves the view unchanged.
        if (item != null)
        {
            m_CenterOnChild.CenterOn(item.transform);

            // The centered item is given its own ID as the selected one.
            item.SetSelectedCarrerID(item.vo.id);

            OnCenterItemChanged(item);
        }
    }


    /// <summary>
    /// 居中item发生变化后响应的行为
    /// </summary>
    private void OnCenterItemChanged(CCarrierItem item)
    {
        if (item != null)
        {
            m_CurtItem = item;

            // Every change of selection starts a full refresh, which includes the model and the
            // equip call.
            StartCoroutine(UpdateViewData(false));
        }
    }


    /// <summary>
    /// 居中显示的item发生了变化
    /// </summary>
    public void UpdateCenterItem()
    {
        // Runs when a drag ends, and the centered object must have a CCarrierItem. If the drag
        // lands on the same item, it returns without sound, refresh or animation.
        CCarrierItem item = m_CenterOnChild.centeredObject.GetComponent<CCarrierItem>();

        if (item == m_CurtItem)
        {
            return;
        }

        SoundManager.PlaySound("A6");

        SetCenterItem(item);

        playProgressScaleAni();
    }


    /// <summary>
    /// 播放进度条放大动画
    /// </summary>
    private void playProgressScaleAni()
    {
        // Only bars that are active in the hierarchy animate, one animation per foreground sprite.
        foreach (CProgressBar progress in m_InfoView.m_ProgressBars)
        {
            if (progress.gameObject.activeInHierarchy)
            {
                foreach (Transform t in progress.m_ForeSprites)
                {
                    ProgressBarScaleAni.GetInstence().startAniByScale(t.gameObject);
                }
            }
        }
    }
    #endregion

    #region 装备选中的载具

    /// <summary>
    /// 设置载具
    /// </summary>
    /// <param name="targetItem">目标载具</param>
    private void setEquipCar(CCarrierItem targetItem)
    {
        Vo_CallBackChange cbChange = Service.instance.v_changeVehicle(targetItem.vo.id);

        // The broadcast happens only when the service reports no error; on failure the items keep
        // their previous equipped ID.
        if (cbChange.error.Count == 0)
        {
            BoradcastEquiped(targetItem.vo.id);
        }
    }

    /// <summary>
    /// 广播有载具被装备了
    /// </summary>
    /// <param name="strCarrierID">被装备载具的id</param>
    private void BoradcastEquiped(string strCarrierID)
    {
        // Every item gets the equipped ID, not just the newly equipped one.
        foreach (CCarrierItem item in itemList)
        {
            item.SetSelectedCarrerID(strCarrierID);
        }
    }
    #endregion
}
