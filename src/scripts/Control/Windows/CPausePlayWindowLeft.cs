/*
 * Window that only defers to CWindow on open and close. On disable it passes its own gameObject
 * and no callback to the base, instead of the sender and callback it received.
 */
using UnityEngine;

public class CPausePlayWindowLeft : CWindow
{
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
        if (!base.OnDisableWindow(theEunmWindowID, gameObject, null))
			return false;

		return false;
	}
}
