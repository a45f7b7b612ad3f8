/*
 * Holds the payment result that Payer_OSCB parses from the JSON string sent by Android.
 */
using UnityEngine;

/// <summary>
/// 获得的数据
/// </summary>
public class Vo_CheckFromSer
{
    public string exorderno;
    public string channel;
    public string waresid;
    public int waresIndex;
    public int waresCount;
    public string status;

}
