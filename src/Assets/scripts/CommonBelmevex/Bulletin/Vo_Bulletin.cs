using UnityEngine;

/// <summary>
/// Filled from the bulletin JSON. isForce is 1 for a forced bulletin; any other value means
/// optional.
/// </summary>
public class Vo_Bulletin
{
    /// <summary>
    /// id
    /// </summary>
    public string id;

    /// <summary>
    /// 顺序
    /// </summary>
    public int index;

    /// <summary>
    /// 图片地址
    /// </summary>
    public string iconUrl;

    /// <summary>
    /// 内容
    /// </summary>
    public string content;

    /// <summary>
    /// 标题
    /// </summary>
    public string title;

    /// <summary>
    /// 是否强制显示
    /// </summary>
    public int isForce;
}
