/*
 * Holds a static TDGAAccount reference and fixed app and channel id strings, with no behaviour of
 * its own.
 */
using UnityEngine;

public class TG_Analysisor_IOS : MonoBehaviour
{

    public static TDGAAccount s_Account;
    static string sAppId = "YOUR_TALKINGDATA_APP_ID";
    static string sChannelId = "AppStore";
}
