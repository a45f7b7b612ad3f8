/*
 * Window whose open and close hooks skip the CWindow base entirely and return false. Its
 * AdjustResolution override is empty, so the base adjustment does not run for it.
 */
using UnityEngine;

public class CPayWindow : CWindow
{
    #region Unity Message
    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        return false;
    }
    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        return false;
    }
    public override void AdjustResolution()
    {
    }
    #endregion
}
