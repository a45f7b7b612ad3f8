/*
 * A purchase prompt with two layouts in one window. Mode A shows a single offer with a gift; mode
 * B shows a paired buy-and-gift offer. Show_Mode_A or Show_Mode_B shrinks the top-right window,
 * wires the buttons and switches to the matching panel. SetAlertInfo_A or SetAlertInfo_B stores
 * that layout's Vo_Pay and the result callback. BTN_1 pays for the mode A record and BTN_2 pays
 * for the mode B record, so each layout's setter must run before its buy button is pressed. Any
 * other button leaves through the callback and disables the window.
 */
using UnityEngine;

public class CJustBuyWindow_Msg : CWindow
{
    public UIPanel m_A_MainPanel;
    public UILabel m_TitleLabel;
    public UILabel m_GoldNum;
    public UISprite m_GoldDiamondIcon;
    public GameObject[] m_Btns;
    public GameObject m_FObj;

    public delegate void dgtOnAlertBtnClicked(ENUMBTNVALUE btnvalue);

    /// <summary>
    /// Records which setter last filled the window: ModePlaying for A and ModeBeforGameOver for B.
    /// </summary>
    public enum enumMode
    {
        ModeUnknown = 0,
        ModePlaying,
        ModeBeforGameOver,
    }
    private event dgtOnAlertBtnClicked OnBtnEvt;
    private Vo_Pay m_PayVo;
    private enumMode m_ShowingMode;

    public UILabel m_B_GoldNum;
    public UILabel m_B_GemNum;
    public UIPanel m_B_MainPanel;
    public UILabel m_B_Title;
    public UISprite m_BuySprite;
    public UISprite m_GiftSprite;
    /// <summary>
    /// The offer filled by SetAlertInfo_B; BTN_2 pays for it.
    /// </summary>
    private Vo_Pay m_FirstPayVoOnMsgPay;

    #region Sturat Window
    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }

        CTopRightWindow window = CWindowManager.EnableWindow(ENUMWINDOWID.Win_TopRight, null) as CTopRightWindow;
        window.toMinMode();

        this.InitWindow();
        return false;
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }

        CWindowManager.DisableWindow(ENUMWINDOWID.Win_TopRight, null);
        return false;
    }
    #endregion

    /// <summary>
    /// Repeats the top-right and button wiring from OnCreateWindow, so the layout can be switched
    /// while the window is already open.
    /// </summary>
    public void Show_Mode_A()
    {
        CTopRightWindow window = CWindowManager.EnableWindow(ENUMWINDOWID.Win_TopRight, null) as CTopRightWindow;
        window.toMinMode();

        this.InitWindow();
        m_A_MainPanel.gameObject.SetActive(true);
        m_B_MainPanel.gameObject.SetActive(false);

        fillText();
    }

    public void InitWindow()
    {
        foreach (GameObject go in m_Btns)
        {
            // onClick is assigned rather than added to, so calling InitWindow again does not stack
            // handlers.
            UIEventListener.Get(go).onClick = OnBtnClick;
        }
    }

    private void OnBtnClick(GameObject go)
    {
        CUIButton theBtn = go.GetComponent<CUIButton>();

        // BTN_1 belongs to the mode A panel and pays for m_PayVo.
        if (theBtn.m_BtnValue == ENUMBTNVALUE.BTN_1)
        {
            GameDoor.payer.pay (m_PayVo.waresIndex, m_PayVo.buyCount);
            return;
        }
        if (theBtn.m_BtnValue == ENUMBTNVALUE.BTN_2)
        {
            // BTN_2 belongs to the mode B panel and pays for m_FirstPayVoOnMsgPay.
            GameDoor.payer.pay (m_FirstPayVoOnMsgPay.waresIndex, m_FirstPayVoOnMsgPay.buyCount);
            return;
        }

        // Every other button value goes to the callback and closes the window.
        Leave(theBtn.m_BtnValue);
    }

    private void CallbackOnPayCompleted(bool theSuccess)
    {
        Payer_OSCB_Impl.sOnPayCompleted = null;
        if (theSuccess)
        {
            Leave(ENUMBTNVALUE.YES);
        }
        else
        {
            Leave(ENUMBTNVALUE.NO);
        }
    }

    private void Leave(ENUMBTNVALUE dlgVal)
    {
        if (OnBtnEvt != null)
        {
            OnBtnEvt(dlgVal);
        }
        // Runs the callback first, then disables this window.
        CWindowManager.DisableWindow(this.m_WindowID, this.gameObject);
    }
    public void SetAlertInfo_A(string strTitle, Vo_Pay theVo, CJustBuyWindow_Msg.dgtOnAlertBtnClicked callback)
    {
        // The mode is recorded before the null check, so it changes even when the record is
        // rejected.
        this.m_ShowingMode = enumMode.ModePlaying;
        if (theVo == null)
        {
            Logcat.LogError(strTitle + "!!!!!!!!!!!!Vo_Pay is null");
            return;
        }

        string str4 = "JustBuy_S5";
        // The title suffix key depends on the bought item; "DJ_12" uses the other suffix string.
        if (theVo.buyItemId == "DJ_12")
        {
            str4 = "JustBuy_S6";
        }
        // "JustBuy_S4" is a format string that receives buyCount as its first argument, followed
        // by the chosen suffix.
        m_TitleLabel.text = string.Format(StrLoader.instance.getString("JustBuy_S4"), theVo.buyCount) + StrLoader.instance.getString(str4);

        this.m_PayVo = theVo;
        // In mode A the gift item id is used as the icon sprite name and the gift count as its
        // label.
        this.m_GoldDiamondIcon.spriteName = theVo.giftItemId;
        this.m_GoldNum.text = "+" + theVo.giftCount.ToString();
        if (callback != null)
        {
            OnBtnEvt = callback;
        }
        else
        {
            OnBtnEvt = (ENUMBTNVALUE btnvalue) =>
            {
                this.Leave(btnvalue);
            };
        }
    }

    public void Show_Mode_B()
    {
        CTopRightWindow window = CWindowManager.EnableWindow(ENUMWINDOWID.Win_TopRight, null) as CTopRightWindow;
        window.toMinMode();

        this.InitWindow();
        m_A_MainPanel.gameObject.SetActive(false);
        m_B_MainPanel.gameObject.SetActive(true);

        fillText();
    }

    public void SetAlertInfo_B(string strTitle, Vo_Pay theVo, CJustBuyWindow_Msg.dgtOnAlertBtnClicked callback)
    {
        m_ShowingMode = enumMode.ModeBeforGameOver;
        m_FirstPayVoOnMsgPay = theVo;

        this.m_B_Title.text = strTitle;
        // The gold label shows the gift count and the gem label shows the bought count, each
        // prefixed with "+"; for example, giftCount 50 shows "+50".
        this.m_B_GoldNum.text = "+" + m_FirstPayVoOnMsgPay.giftCount.ToString();
        this.m_B_GemNum.text = "+" + m_FirstPayVoOnMsgPay.buyCount.ToString();
        // The bought item id and the gift item id are used directly as sprite names.
        this.m_BuySprite.spriteName = m_FirstPayVoOnMsgPay.buyItemId;
        this.m_GiftSprite.spriteName = m_FirstPayVoOnMsgPay.giftItemId;

        if (callback != null)
        {
            OnBtnEvt = callback;
        }
        else
        {
            OnBtnEvt = (ENUMBTNVALUE btnvalue) =>
            {
                this.Leave(btnvalue);
            };
        }
    }

}
