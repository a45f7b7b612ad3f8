/*
 * A purchase confirmation dialog. SetAlertInfo fills the title, bought amount, price and
 * payment-type icon from a Vo_Pay and stores the result callback. Opening the window shrinks the
 * top-right window and wires the buttons; closing it disables the top-right window again. Pressing
 * YES starts a payment through GameDoor.payer with a static completion hook. When payment
 * completes, the hook is cleared and the dialog leaves with YES on success or NO on failure. Any
 * other button leaves at once with its own value, and leaving runs the callback before disabling
 * this window.
 */
using UnityEngine;

public class CJustBuyWindow : CWindow
{
    public UILabel m_TitleLabel;
    public UILabel m_GoldNum;
    public UISprite m_GoldDiamondIcon;
    public UILabel m_MoneyNum;
    public UISprite m_MoneyIcon;
    public GameObject[] m_Btns;
    public GameObject m_FObj;

    public delegate void dgtOnAlertBtnClicked(ENUMBTNVALUE btnvalue);
    /// <summary>
    /// Set by SetAlertInfo; if no callback is given there, a default one that closes this window is
    /// used.
    /// </summary>
    private event dgtOnAlertBtnClicked OnBtnEvt;

    /// <summary>
    /// Kept so the YES handler knows which wares index and count to pay for.
    /// </summary>
    private Vo_Pay m_PayVo;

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

    public void InitWindow()
    {
        foreach (GameObject go in m_Btns)
        {
            UIEventListener.Get(go).onClick = OnBtnClick;
        }

        // m_FObj is hidden each time the window is wired.
        m_FObj.SetActive(false);
    }

    private void OnBtnClick(GameObject go)
    {
        CAlertBtnValue theBtnValue = go.GetComponent<CAlertBtnValue>();

        if (theBtnValue.btnValue == ENUMBTNVALUE.YES)
        {
            // The hook is set before pay is called so the completion arrives here.
            Payer_OSCB_Impl.sOnPayCompleted = CallbackOnPayCompleted;
            GameDoor.payer.pay (m_PayVo.waresIndex, m_PayVo.buyCount);
            return;
        }
        // Any button other than YES passes its value straight to the callback.
        Leave(theBtnValue.btnValue);
    }

    private void CallbackOnPayCompleted (bool theSuccess) {
        // Cleared first so a later payment elsewhere does not call back into this dialog.
        Payer_OSCB_Impl.sOnPayCompleted = null;
        if (theSuccess) {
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
        CWindowManager.DisableWindow(this.m_WindowID, this.gameObject);
    }

    public void SetAlertInfo(string strTitle, Vo_Pay theVo, CJustBuyWindow.dgtOnAlertBtnClicked callback)
    {
        if (theVo == null)
        {
            // With no pay record it logs and returns, leaving the labels and callback from the
            // previous call in place.
            Logcat.LogError(strTitle + "!!!!!!!!!!!!Vo_Pay is null");
            return;
        }

        this.m_TitleLabel.text = strTitle;
        this.m_PayVo = theVo;

        this.m_GoldDiamondIcon.spriteName = theVo.icon;
        // A buyCount of 100 shows "+100".
        this.m_GoldNum.text = "+" + theVo.buyCount.ToString();

        this.m_MoneyNum.text = theVo.money.ToString();
        // The price icon is looked up from the payment type.
        this.m_MoneyIcon.spriteName = Control_Pay.sGetPayTypeIcon(theVo.payTpye);

        if (callback != null)
        {
            OnBtnEvt = callback;
        }
        else
        {
            OnBtnEvt = (ENUMBTNVALUE btnvalue) =>
            {
                CWindowManager.DisableWindow(m_WindowID, gameObject);
            };
        }
    }

}
