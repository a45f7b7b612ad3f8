/*
 * Top-right resource bar that shows gold and the counts of items DJ_13 and DJ_15, and switches
 * between three layouts of the activity panel, the oil group and the refresh group. OnGoldChange
 * reads player basics from Service, formats each number through Beh_DNumber, writes it directly or
 * animated, then raises m_EvtOnGoldChange with the same data. Buttons open store pages after
 * closing Win_TeQuan, open the activity, VIP or notice windows, or start PPManager's purchase
 * check. Creation writes values without animation and enters the activity layout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class CTopRightWindow : CWindow {

    public UILabel m_GoldLabel;
    public UILabel m_JxLabel;
    public UILabel m_Gas;
    public UILabel m_FH;
    public CUIButton[] m_Btns;

    public CVIPBtn vipBtn;

    /// <summary>
    /// Raised at the end of every OnGoldChange with the player basics; when null, no one is
    /// notified.
    /// </summary>
    public delegateOnGoldChange m_EvtOnGoldChange;

    CStoreMainWindow sm;

    public Transform GO_Gold;
    public Transform GO_Gem;
    public Transform GO_Oil;
    public Transform GO_Refresh;

    public UIPanel panel_hd;

    /// <summary>
    /// Shown for DJ_13 or DJ_15 when the player owns none; it is written directly, skipping the
    /// animated path.
    /// </summary>
    static String nil = "0";

    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, CWindow.DgtOnWindowActive callBackAfterActive) {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive)) {
            return false;
        }
        OnGoldChange(true);
        toHDMode();
        vipBtn.UpdateView();
        return false;
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, CWindow.DgtOnWindowActive callBackAfterActive) {
        // Doesn't call the base; it hides the GameObject when the id matches and returns false
        // either way.
        if (m_WindowID == theEunmWindowID) {
            this.gameObject.SetActive(false);
        }
        return false;
    }

    /// <summary>
    /// 显示所有数据，但没有活动
    /// </summary>
    public void toAllSrcMode() {
        OnGoldChange(true);
        panel_hd.gameObject.SetActive(false);
        // panel_hd was just deactivated, so oil is shown; in this layout the oil group is visible
        // exactly when the activity panel is hidden.
        GO_Oil.gameObject.SetActive(!panel_hd.gameObject.activeSelf);
        GO_Refresh.gameObject.SetActive(false);
    }

    /// <summary>
    /// 显示数据，并显示活动
    /// </summary>
    public void toHDMode() {
        panel_hd.gameObject.SetActive(true);
        // The activity panel is active here, so oil is hidden.
        GO_Oil.gameObject.SetActive(!panel_hd.gameObject.activeSelf);
        GO_Refresh.gameObject.SetActive(false);
    }
    /// <summary>
    /// 什么都没有显示
    /// </summary>
    public void toMinMode() {
        // The minimal layout hides all three groups but leaves the gold and item labels as they
        // were.
        panel_hd.gameObject.SetActive(false);
        GO_Oil.gameObject.SetActive(false);
        GO_Refresh.gameObject.SetActive(false);
    }

    void Start() {
        ListenBtnsClick(m_Btns);

    }

    public override void RefreshWindow() {
        OnGoldChange(false);
    }

    private void OnGoldChange(bool isNoAni) {
        Vo_CallBackList cbl = Service.instance.p_getPlayerBasic();
        if (sm == null) {
            sm = CWindowManager.GetWindow(ENUMWINDOWID.Win_Store) as CStoreMainWindow;
        }
        string tem = Beh_DNumber.caculate(cbl.voPlayerInfo.gold,6);
        // isNoAni true writes the text at once; false goes through setDNumber, which RefreshWindow
        // uses so that changes after a purchase are animated.
        if(!isNoAni){
          Beh_DNumber.setDNumber(tem,m_GoldLabel);
        }else{
          m_GoldLabel.text = tem;
        }
      
      

        // Owned items sit in ownItemsH keyed by id and are cast to Vo_EntyItem; a missing key
        // writes nil instead of leaving the previous value.
        if (cbl.voPlayerInfo.ownItemsH.ContainsKey("DJ_13")) {
            Vo_EntyItem vei = (Vo_EntyItem)cbl.voPlayerInfo.ownItemsH["DJ_13"];
            tem = Beh_DNumber.caculate(vei.count,5);
            if(!isNoAni){
              Beh_DNumber.setDNumber(tem,m_JxLabel);
            }else{
              m_JxLabel.text = tem;
            }
           
        }else{
            m_JxLabel.text = nil;
        }
        if (cbl.voPlayerInfo.ownItemsH.ContainsKey("DJ_15")) {  
            Vo_EntyItem vei = (Vo_EntyItem)cbl.voPlayerInfo.ownItemsH["DJ_15"];
            tem = Beh_DNumber.caculate(vei.count,5);   
            if(!isNoAni){
              Beh_DNumber.setDNumber(tem,m_Gas);
            }else{
              m_Gas.text = tem;
            }            
        }else{
            m_Gas.text = nil;
        }
       
        if (m_EvtOnGoldChange != null) {
            m_EvtOnGoldChange(cbl);
        }
    }
    protected override void OnBtnsClick(GameObject go) {
        CUIButton cu = go.gameObject.GetComponent<CUIButton>();
        switch (cu.m_BtnValue) {
            case ENUMBTNVALUE.BTN_1://加宝石
                // Each store button closes Win_TeQuan first, and the three differ only in the page
                // passed to open: BTN_1 goes to page BTN_2, BTN_2 to BTN_1, and BTN_6 to BTN_3.
                CWindowManager.DisableWindow(ENUMWINDOWID.Win_TeQuan, null);
                CStoreMainWindow t_swmw_gem = (CStoreMainWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_Store, this.gameObject);
                t_swmw_gem.open(ENUMBTNVALUE.BTN_2, null); //2
                break;
            case ENUMBTNVALUE.BTN_2://加金币
                CWindowManager.DisableWindow(ENUMWINDOWID.Win_TeQuan, null);
                CStoreMainWindow t_swmw_gold = (CStoreMainWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_Store, this.gameObject);
                t_swmw_gold.open(ENUMBTNVALUE.BTN_1, null);  //1
                break;
            case ENUMBTNVALUE.BTN_3://活动
                CHuoDongWindow huodong = CWindowManager.EnableWindow(ENUMWINDOWID.Win_HuoDong, this.gameObject) as CHuoDongWindow;
                huodong.initHuoDongData();
                break;
            case ENUMBTNVALUE.BTN_4:
                openVIP(go);
                break;
            case ENUMBTNVALUE.BTN_5:    //彩色条点击事件，弹出公告窗口
                loadBulletin();
                break;
            case ENUMBTNVALUE.BTN_6:
                CWindowManager.DisableWindow(ENUMWINDOWID.Win_TeQuan, null);
                CStoreMainWindow stm_jx = (CStoreMainWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_Store, this.gameObject);
                stm_jx.open(ENUMBTNVALUE.BTN_3, null);
                break;
            case ENUMBTNVALUE.BTN_7:
                PPManager.Instance.CheckBuyed();
                break;
        }
    }

    private void openVIP(GameObject go) {
        CWindowManager.EnableWindow(ENUMWINDOWID.Win_VIPReward, this.gameObject);
    }

    public void loadBulletin() {
        BulletinLoader.instance.load(
            delegate(List<Vo_Bulletin> data, Boolean isForce) {
                // The notice window opens only for a non-empty list; once it is filled, this bar
                // disables itself.
                if (data != null && data.Count > 0) {
                    CNoticeWindow tmp = CWindowManager.EnableWindow(ENUMWINDOWID.Win_Notice, this.gameObject) as CNoticeWindow;
                    tmp.initData(data);
                    CWindowManager.DisableWindow(m_WindowID, this.gameObject);
                }
            },
            delegate() {
                // On failure the loader is stopped and no window is opened.
                Debug.LogError("Get notive data fail");
                //没有数据
                BulletinLoader.instance.stopLoad();
            }
        );
    }
    /// <summary>
    /// Signature of m_EvtOnGoldChange; it receives the same Vo_CallBackList read for the refresh.
    /// </summary>
    public delegate void delegateOnGoldChange(Vo_CallBackList theVo);
}
