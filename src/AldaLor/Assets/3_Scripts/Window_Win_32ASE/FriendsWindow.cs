/*
 * Adds nothing to CWindow. Both overrides call the base handler, return false when it refuses and
 * true otherwise, which equals the base result.
 */
using UnityEngine;

public class FriendsWindow : CWindow
{
    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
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
}
