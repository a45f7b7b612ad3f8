using UnityEngine;

/// <summary>
/// Each public one-string method only forwards its argument to the matching abstract handler. A
/// subclass must implement all four.
/// </summary>
public abstract class Social_OSCB : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// 判断应用是否授权账号
    /// </summary>
    /// <param name="data"></param>
    public void isOauthed(string data)
    {
        getIsOauth(data);
    }

    /// <summary>
    /// 判断当前应用是否授权账号
    /// </summary>
    /// <param name="isOauth">  "1" == 已授权  "0" == 未授权</param>
    public abstract void getIsOauth(string isOauth);

    /// <summary>
    ///	回调
    /// </summary>
    /// <param name="data"></param>
    public void loginDone(string data)
    {
        login_Done(data);
    }

    public abstract void login_Done(string snsType);

    /// <summary>
    /// 分享回调
    /// </summary>
    /// <param name="data"></param>
    public void shareDone(string data)
    {
        share_Done(data);
    }

    public abstract void share_Done(string snsType);

    public void checkNameDone(string data)
    {
        checkName_Done(data);
    }

    public abstract void checkName_Done(string result);
}
