/*
 * Asks the player to rate the game and fills its title, text and button labels from StrLoader in
 * Start. YES closes the popup, opens the rating through RateManager and records the prompt with
 * SetRateNum. NO closes it and records the prompt without rating. NONE only closes it, so nothing
 * is recorded.
 */
using UnityEngine;

public class RemindRateWindow : CWindow
{
    public CUIButton[] m_Btns;
    public UILabel remindTile;
    public UILabel remindContent;
    public UILabel btnYes;
    public UILabel btnNo;
    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        return false;
    }
    /// <summary>
    /// Like the create override, this returns false; hiding happens only when the id passed in
    /// matches this window.
    /// </summary>
    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (this.m_WindowID == theEunmWindowID)
        {
            this.gameObject.SetActive(false);
        }
        return false;
    }
    private void Start()
    {
        ListenBtnsClick(this.m_Btns);
        remindTile.text = StrLoader.instance.getString("Rate_Title");
        remindContent.text = StrLoader.instance.getString("Rate_Content");
        btnYes.text = StrLoader.instance.getString("Btn_Yes");
        btnNo.text = StrLoader.instance.getString("Btn_No");
    }
    protected override void OnBtnsClick(GameObject go)
    {
       
        CUIButton obj = go.GetComponent<CUIButton>();
        switch (obj.m_BtnValue)
        {
            case ENUMBTNVALUE.YES:
                {
                    // The popup is disabled before GoToRate and SetRateNum run.
                    CWindowManager.DisableWindow(ENUMWINDOWID.Win_RemindRate, null);
                    RateManager.Instance.GoToRate();
                    RateManager.Instance.SetRateNum();
                    break;
                }
            case ENUMBTNVALUE.NO:
                {
                    CWindowManager.DisableWindow(ENUMWINDOWID.Win_RemindRate, null);
                    RateManager.Instance.SetRateNum();
                    break;
                }
            case ENUMBTNVALUE.NONE:
                {
                    CWindowManager.DisableWindow(ENUMWINDOWID.Win_RemindRate, null);
                    break;
                }
            default:
                break;
        }
    }
}
