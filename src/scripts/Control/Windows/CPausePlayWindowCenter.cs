/*
 * Pause menu with two buttons. BTN_1 asks CGame to resume play. BTN_2 reports the pause finish to
 * Service and returns to the pre-start state. Opening the menu and each of these choices sends an
 * event name through Analysisor, and Start routes the m_Btns clicks to OnBtnsClick.
 */
using UnityEngine;

public class CPausePlayWindowCenter : CWindow
{
    public CUIButton[] m_Btns;
    #region Unity Message
    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }

        Analysisor.sendEvt("Event_pausePlayWindowCenter_Open");

        return false;
    }
    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
            return false;

        return false;
    }

    protected override void OnBtnsClick(GameObject go)
    {
        CUIButton _Button = go.GetComponent<CUIButton>();
        if (_Button.m_BtnValue == ENUMBTNVALUE.BTN_1)
        {
            CGame.instance.ChangeGameState(EnumGameState.PlayResume, gameObject);
            Analysisor.sendEvt("Event_pausePlayWindowCenter_ResumeGame");
        }
        else if (_Button.m_BtnValue == ENUMBTNVALUE.BTN_2)
        {
            // The pause is reported to Service before the state changes.
            Service.instance.td_pauseFinish();
            CGame.instance.ChangeGameState(EnumGameState.ReturnBeforeStart, gameObject);
            Analysisor.sendEvt("Event_pausePlayWindowCenter_ExitGame");
        }
    }
    #endregion

    void Start()
    {
        ListenBtnsClick(m_Btns);
    }
}
