using UnityEngine;

/// <summary>
/// Both overrides return false on every path, whatever the base call returns.
/// </summary>
public class TopListWindow : CWindow
{

    /// <summary>
    /// 当父类创建窗口的时候调用此方法  1
    /// </summary>
    /// <param name="theEunmWindowID">  窗口的ID </param>
    /// <param name="gObjSender">   调用这个窗口的对象 </param>
    /// <param name="callBackAfterActive">  窗口激活后 执行的回调 </param>
    /// <returns></returns>
    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        return false;
    }

    /// <summary>
    /// 当父类销毁窗口的时候，调用此方法 内部不再调用 OnDestroyWindow()方法 2
    /// </summary>
    /// <returns></returns>
    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        return false;
    }
}
