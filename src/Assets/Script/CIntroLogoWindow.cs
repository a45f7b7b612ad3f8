/*
 * Logo window that replaces CWindow's handling: it shows itself only for its own id and hides for
 * any other, and both handlers return false.
 */
using UnityEngine;

public class CIntroLogoWindow : CWindow
{
	public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{
		 if (m_WindowID != theEunmWindowID)
		 {
		 	gameObject.SetActive(false);
		 	return false;
		 }
		gameObject.SetActive(true);
		return false;
	}
	public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{
		// Disable requests for other ids are ignored.
		if(m_WindowID == theEunmWindowID)
		{
			Logcat.Log("got Disable " + m_WindowID);
			gameObject.SetActive(false);
		}
		return false;
	}
    /// <summary>
    /// 调整分辨率
    /// </summary>
    public override void AdjustResolution()
    {
        // Empty override, so the base resolution adjustment never runs for this window.
        return ;
    }
}
