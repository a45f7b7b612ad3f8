/*
 * On open starts a three-step countdown, 0.8 seconds per step, on m_ResumeUI. When it completes,
 * the game state is set to Running.
 */
using UnityEngine;

public class CResumePlayWindow : CWindow
{
    public CResumePlayUI m_ResumeUI;

    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }

        m_ResumeUI.SetParameter(3, 0.8f, new CResumePlayUI.DgtOnResumeCompleted(OnGameResumeUICompleted));
        return false;
    }
    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        // If the base refuses to disable, the object is deactivated here instead.
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
            gameObject.SetActive(false);

        return false;
    }

    private void OnGameResumeUICompleted()
    {
        CGame.instance.ChangeGameState(EnumGameState.Running, gameObject);
    }
}
