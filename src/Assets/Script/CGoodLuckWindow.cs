/*
 * Collects a phone number, checks it against a pattern and, on a match, runs two requests in turn.
 * The first fetches a code from Url_RequestSecurityCode; the second sends the number with the
 * code's MD5 to Url_SendPhoneCode. A non-empty reply to the second shows a confirmation alert and
 * closes this window, while failures are only logged. Init resets the form each time the window
 * opens.
 */
using System.Text.RegularExpressions;
using System.Collections;
using UnityEngine;

public class CGoodLuckWindow : CWindow
{
    public UILabel m_Tittle;
    public UILabel m_WrongAlert;
    public CUIButton m_SubmitBtn;
    public UIInput m_PhoneNum;

    /// <summary>
    /// Anchored at both ends, so the whole input must match, ending with exactly eight digits after
    /// the prefix.
    /// </summary>
    private string m_PhoneRegmatch = "^(13[0-9]|15[0|3|6|7|8|9]|18[8|9])\\d{8}$";
    /// <summary>
    /// Filled by the first request and read by the second; it stays empty until a code arrives.
    /// </summary>
    private string m_SecurityCode = string.Empty;

    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        Init();
        return true;
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        return true;
    }

    void Init()
    {
        // Hides the error hint and clears the input on every open.
        m_WrongAlert.gameObject.SetActive(false);
        m_Tittle.text = StrLoader.instance.getString("GoodLuck_S1");
        m_WrongAlert.text = StrLoader.instance.getString("GoodLuck_S2");
        m_PhoneNum.text = string.Empty;
    }

    void Start()
    {
        // Hooked in Start rather than on open, so the handler is set once for the life of the
        // object.
        UIEventListener.Get(m_SubmitBtn.gameObject).onClick = OnSubmitBtnClick;
    }

    void OnSubmitBtnClick(GameObject go)
    {
        string tem = m_PhoneNum.text;
        // Invalid input only shows the hint and sends no request.
        if (Regex.IsMatch(tem, m_PhoneRegmatch))
        {
            m_WrongAlert.gameObject.SetActive(false);
            StartCoroutine(RequestSecurityCode(tem));
        }
        else
        {
            m_WrongAlert.gameObject.SetActive(true);
        }
    }

    private void onSentPhoneNumber()
    {
        CErrorAlertWindow window = (CErrorAlertWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_ErrorAlert, gameObject);
        // A non-null callback keeps CErrorAlertWindow from installing its default close handler,
        // and the alert still closes itself after the press.
        window.SetAlertInfo(string.Empty, StrLoader.instance.getString("GoodLuck_S3"), dlgCallBack);
        CWindowManager.DisableWindow(m_WindowID, gameObject);
    }

    void dlgCallBack(ENUMBTNVALUE btnvalue)
    { 

    }

    private void PopupWindowInStack()
    {
        // If the window stack is empty, falls back to the ReturnBeforeStart game state.
        if (null == CWindowManager.PopWindow())
        {
            Logcat.LogError("get null from stack");
            CGame.instance.ChangeGameState(EnumGameState.ReturnBeforeStart, gameObject);
        }
    }

    IEnumerator RequestSecurityCode(string strPhoneNum)
    {
        // Returns the enumerator built by WebUtil.httpGet, so the StartCoroutine call in
        // OnSubmitBtnClick drives this request.
        return WebUtil.httpGet(Top_Loader<Vo_TopData>.instance.Url_RequestSecurityCode, (www) =>
        {
            if (www.bytes != null && www.bytes.Length > 0)
            {
                // The reply is read as UTF-8 text and passed through Util_MD5.jiemi before it is
                // stored; an empty string ends the chain without a log.
                string tem = System.Text.Encoding.UTF8.GetString(www.bytes);
                if (!string.IsNullOrEmpty(tem))
                {
                    m_SecurityCode = Util_MD5.jiemi(tem);
                     StartCoroutine(SendLuckPhoneNumber(strPhoneNum));
                }
            }
            else
            {
                Logcat.LogError("get null data");
            }
        },
        (www) =>
        {
            Logcat.LogError("request failed");
        }, (www) =>
        {
            Logcat.LogError("failed");
        }, false, 0);
    }

    IEnumerator SendLuckPhoneNumber(string strNum)
    {
        // Hashes the code stored by the first request with MD5Encoding and formats it into the URL
        // with the number; any non-empty reply counts as success.
        return WebUtil.httpGet(string.Format(Top_Loader<Vo_TopData>.instance.Url_SendPhoneCode, Util_MD5.MD5Encoding(m_SecurityCode), strNum), (www) =>
        {
            if (www.bytes != null && www.bytes.Length > 0)
            {
                onSentPhoneNumber();
            }
            else
            {
                Logcat.LogError("get null data");
            }
        }, (www) =>
        {
            Logcat.LogError("request failed");
        }, (www) =>
        {
            Logcat.LogError("failed");
        }, false, 0);
    }
}
