/*
 * Window that offers a purchasable privilege. On creation it writes the vip price into the fourth
 * button, greys out the third button once the player has paid, hides the reward list and shrinks
 * the top-right bar to its minimal layout. Clicks arrive through OnBtnsClick and are routed by
 * button value in open: closing, jumping to the store, buying through Service, or toggling the
 * reward panel. leave disables both this window and the top-right bar, and it runs before closing,
 * before going to the store and before showing a purchase error.
 */
using System;
using UnityEngine;

public class CTeQuanWindow : CWindow {

    public CUIButton[] m_Btns;
    public CUIButton[] m_rewardBtns;

    private ENUMBTNVALUE m_CurtWindowIndex;
    
    private Vo_Pay voPay;


    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, CWindow.DgtOnWindowActive callBackAfterActive) {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive)) {
            return false;
        }

        // The label is written only when every link in the chain is present. vip_getPay is called
        // twice, once to check and once to read money. m_Btns needs at least four entries.
        if (m_Btns != null && m_Btns[3] != null && m_Btns[3].m_Label != null && Service.instance != null && Service.instance.vip_getPay() != null) {
            m_Btns[3].m_Label.text = Service.instance.vip_getPay().money.ToString();
        }

        // Reads player basics on every creation, so the third button follows the latest times_pay.
        refresh();

        openTeQuanJieShao(false);

        // The result is cast with as and used directly, so Win_TopRight must resolve to a
        // CTopRightWindow.
        CTopRightWindow toprightWindow = CWindowManager.EnableWindow(ENUMWINDOWID.Win_TopRight, null) as CTopRightWindow;
        toprightWindow.toMinMode();

        return true;
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, CWindow.DgtOnWindowActive callBackAfterActive) {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive)) {
            return false;
        }

        return false;
    }
    
    private void refresh() {
        Vo_CallBackList cbl = Service.instance.p_getPlayerBasic();
        // Index 2 is enabled (white, collider on) only while times_pay is 0; any recorded payment
        // greys it out and turns off its collider.
        disableButton(m_Btns[2].gameObject, cbl.voPlayerInfo.times_pay == 0);
    }

    /// <summary>
    /// Toggling the collider is what blocks clicks; the color change is only visual. It covers
    /// every active UISprite and UILabel under obj, including obj itself.
    /// </summary>
    private void disableButton(GameObject obj, bool val){
        obj.GetComponent<BoxCollider>().enabled = val;
        Color c = val ? Color.white : Color.grey;
        UISprite[] m_sprs = obj.GetComponentsInChildren<UISprite>();
        for(int i=0; i<m_sprs.Length; i++){
            m_sprs[i].color = c;
        }
       UILabel[] m_labs = obj.GetComponentsInChildren<UILabel>();
       for (int i = 0; i < m_labs.Length; i++) {
                m_labs[i].color = c;
        }
    }

    void Start() {
        // Listeners are wired in Start, so clicks go through OnBtnsClick into open.
        ListenBtnsClick(m_Btns);
    }

    protected override void OnBtnsClick(GameObject go) {
        CUIButton btn = go.GetComponent<CUIButton>();
        open(btn.m_BtnValue, null);
    }
        
    public void open(ENUMBTNVALUE value, String title) {
        switch (value) {
            case ENUMBTNVALUE.BTN_1://关闭本界面
                leave();
                // After leaving, the previous window is restored from the stack; an empty stack
                // sends the game back to BeforeStart.
                if (null == CWindowManager.PopWindow())      //从弹出窗口栈中取出窗口对象
                {
                    CGame.instance.ChangeGameState(EnumGameState.BeforeStart, this.gameObject);
                }
                break;
            case ENUMBTNVALUE.BTN_2:    //开启第一商城，金币商城
                openStore();
                break;
            case ENUMBTNVALUE.BTN_3:
                openStore();
                break;
            case ENUMBTNVALUE.BTN_4:    //购买特权
                UpdateViewByVcbc(Service.instance.vip_buyVIP());
                break;
            case ENUMBTNVALUE.BTN_5:
                openTeQuanJieShao(true);
                fillText();
                break;
            case ENUMBTNVALUE.BTN_6:
                openTeQuanJieShao(false);
                break;
        }
    }

    private void openTeQuanJieShao(bool val) {
        // Swaps two views: val true shows m_Btns[5] and hides the parent of m_Btns[4], and false
        // does the reverse.
        m_Btns[4].transform.parent.gameObject.SetActive(!val);
        m_Btns[5].gameObject.SetActive(val);
        if (!val) {
            return;
        }
        // All reward slots are hidden first, so slots from an earlier opening don't stay visible
        // when the new list is shorter.
        for (int i = 0; i < m_rewardBtns.Length; i++) { //初始化状态
            m_rewardBtns[i].gameObject.SetActive(false);
        }

        Vo_CallBackChange vcbc = Service.instance.vip_getVIPRewardInStore();

        // One slot is shown per reward, in list order, so the list must not be longer than
        // m_rewardBtns. A slot lacking a label or sprite is shown but keeps its old content. The
        // sprite name is the reward's rwObjId.
        for (int i = 0; i < vcbc.vipRewardList.Count; i++) {
            CUIButton btn = m_rewardBtns[i];
            btn.gameObject.SetActive(true);
            if (btn.m_Label != null && btn.m_Sprite != null) {
                Vo_Reward vr = vcbc.vipRewardList[i];
                btn.m_Label.text = vr.rwCount.ToString();
                btn.m_Sprite.spriteName = vr.rwObjId;
            }
        }
    }

    private void UpdateViewByVcbc(Vo_CallBackChange vcc)     //辅助特权购买界面显示
    {
        // On any error, the window and the top bar are closed first. Only the first error string
        // chooses the prompt, and a code outside the three cases closes the window without a
        // prompt.
        if (vcc.error.Count > 0)            //有错误
        {
            leave();
            String error_str = vcc.error[0];
            switch (error_str) {
                case "exception_1"://金币不足
                    PromptWindowManger.showCPromptWindow_needGold(error_str, this.gameObject);
                    break;
                case "exception_9": //宝石不足
                    PromptWindowManger.showCPromptWindow_needGem(error_str, this.gameObject);
                    break;
                case "exception_2": //代表钻石不够（自己弄，服务器没有），无法购买物品弹出充值窗口
                    PromptWindowManger.showCPromptWindow_needBuy(error_str);
                    break;
            }
            return;
        }
        // On success this window stays open, and the top-right bar refreshes its counters on the
        // animated path.
        CTopRightWindow toprightWindow = (CTopRightWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_TopRight);      //如果购买成功，则刷新
        toprightWindow.RefreshWindow();
    }

    private void openStore() {
        
        leave();

        CStoreMainWindow storeMainWindow = (CStoreMainWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_Store, this.gameObject);

        // Both BTN_2 and BTN_3 of this window land on the store's BTN_2 page.
        storeMainWindow.open(ENUMBTNVALUE.BTN_2,null);  //进入第一商城
    }

    private void leave() {
        CWindowManager.DisableWindow(m_WindowID, this.gameObject);      //去掉这一层界面
        CWindowManager.DisableWindow(ENUMWINDOWID.Win_TopRight, null);      //去掉上方界面
    }
}
