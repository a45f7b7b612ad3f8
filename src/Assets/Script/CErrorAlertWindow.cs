/*
 * Modal alert. The SetAlertInfo overloads fill the title and text and store the handler for a
 * button press. Every button carries a CAlertBtnValue, reports that value to the handler and then
 * closes the window. Strings can be passed directly, by string id, or by error id through
 * getErrString.
 */
using UnityEngine;

public class CErrorAlertWindow : CWindow
{
    public UILabel m_TitleLabel;
    public UILabel m_TextLabel;
    public UIEventListener[] m_Btns;
    public delegate void dgtOnAlertBtnClicked(ENUMBTNVALUE btnvalue);
	private event dgtOnAlertBtnClicked OnBtnEvt;
    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        InitWindow();
        // Returns false even after a successful base create and button setup.
        return false;
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        return false;
    }


    public void InitWindow()
    {
		foreach(UIEventListener item in m_Btns)
		{
			// Assignment replaces any earlier click handler, so reopening does not stack handlers.
			item.onClick = OnBtnClick;
		}
    }

    private void OnBtnClick(GameObject go)
    {
        CAlertBtnValue btnvalue = go.GetComponent<CAlertBtnValue>();
        // The handler runs before the window is closed.
        OnBtnEvt(btnvalue.btnValue);
        CWindowManager.DisableWindow(m_WindowID, gameObject);
    }

    public void SetAlertInfo(string strText)
    {
        // The one-argument form leaves the title null and uses the default handler.
        SetAlertInfo(null, strText);
    }

    public void SetAlertInfo(string strTitle, string strText)
    {
        SetAlertInfo(strTitle, strText, null);
    }

    public void SetAlertInfo(string strTitle, string strText, dgtOnAlertBtnClicked callback)
	{
        m_TitleLabel.text = strTitle;
        m_TextLabel.text = strText;
		
		// Without a callback the handler only closes the window, so OnBtnEvt is set after every
		// SetAlertInfo call.
		if(callback != null)
		{
            OnBtnEvt = callback;
		}
		else
		{
			OnBtnEvt = delegate(ENUMBTNVALUE btnvalue) {
                CWindowManager.DisableWindow(m_WindowID, gameObject);
			};
		}
    }

    public void SetAlertInfoByID(string strTitleID, string strTextID, dgtOnAlertBtnClicked callback)
    {
        SetAlertInfo(StrLoader.instance.getString(strTitleID), StrLoader.instance.getString(strTextID), callback);
    }

	public void SetAlertInfoByErrID(string errorID,dgtOnAlertBtnClicked callback)
	{
		SetAlertInfo (null,getErrString (errorID),callback);
	}
	private string getErrString(string errID)
	{
		// Error ids map to string keys with the ErrStr_ prefix, so id 42 looks up ErrStr_42.
		string rs = StrLoader.instance.getString ("ErrStr_"+errID);

		// A result equal to the raw id is treated as not found, and a fixed reminder message is
		// returned instead.
		if(errID==rs)
			return "Null errId string,plase add the strings_cn.txt";

		return rs;
	}
}
