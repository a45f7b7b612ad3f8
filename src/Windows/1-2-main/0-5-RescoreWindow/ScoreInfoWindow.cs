/*
 * A window that only runs the base create and disable handling and, when the resolution is
 * adjusted, re-triggers layout on the CAdjustScalePosition components below it.
 */
using UnityEngine;

public class ScoreInfoWindow : CWindow
{
    #region 初始化
    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
            return false;
        return false;
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
            return false;
        return false;
    }

    public override void AdjustResolution()
    {
        CAdjustScalePosition[] widths = gameObject.GetComponentsInChildren<CAdjustScalePosition>();
        if (null != widths)
        {
            foreach (CAdjustScalePosition w in widths)
            {
                // Sending OnEnable re-runs each component's enable logic without toggling the
                // object. DontRequireReceiver avoids an error when a receiver has no OnEnable.
                w.SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
    #endregion
}
