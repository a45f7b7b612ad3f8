/*
 * Background window that adjusts resolution on creation; both handlers report false even after the
 * base call succeeds.
 */
using UnityEngine;

public class CCenterBGWindow : CWindow
{
	public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{
		if(!base.OnCreateWindow(theEunmWindowID,gObjSender,callBackAfterActive))
		{
			return false;
		}
		// Adjustment runs only after the base has accepted the create request.
		AdjustResolution();
		return false;
	}
	
	public override bool OnDisableWindow (ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{
		if(!base.OnDisableWindow(theEunmWindowID,gObjSender,callBackAfterActive))
		{
			return false;
		}
		return false;
	}

    /// <summary>
    /// 调整分辨率
    /// </summary>
    public override void AdjustResolution()
    {
        base.AdjustResolution();
    }
}
