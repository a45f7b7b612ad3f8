/*
 * A reminder popup whose only handled button is YES, which closes it. Start hands m_Btns to the
 * base ListenBtnsClick, and OnBtnsClick switches on the value of the clicked object's CUIButton.
 */
using UnityEngine;

public class RemindPPWindow : CWindow
{
    public CUIButton[] m_Btns;
    public UILabel remindTile;
    public UILabel remindContent;
    public UILabel btnYes;
    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        return false;
    }
    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        // Hides only this object, and only when the requested id is its own; the base handler is
        // not called, and the result is false in every case.
        if (this.m_WindowID == theEunmWindowID)
        {
            this.gameObject.SetActive(false);
        }
        return false;
    }
    private void Start()
    {
        ListenBtnsClick(this.m_Btns);
    }
    protected override void OnBtnsClick(GameObject go)
    {
        CUIButton obj = go.GetComponent<CUIButton>();
        ENUMBTNVALUE value = obj.m_BtnValue;
        switch (value)
        {
            case ENUMBTNVALUE.YES:
                CWindowManager.DisableWindow(ENUMWINDOWID.Win_RemindPP, null);
                break;
            default:
                break;
        }
    }
}
