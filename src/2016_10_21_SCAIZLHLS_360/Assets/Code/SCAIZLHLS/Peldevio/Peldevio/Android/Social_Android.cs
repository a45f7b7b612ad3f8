/// <summary>
/// 社交组件的Android端接口。
/// 包括登录，登出，分享，邀请。
/// </summary>

using System;
using UnityEngine;

/// <summary>
/// Each method passes one of the string names below, plus its arguments, to AndriodFunc.call. The
/// name is what tells the calls apart, so changing a constant's value changes which call is made.
/// </summary>
public class Social_Android : Social
{
    /// <summary>
    /// Callback that receives the share text built by loadTop4GetShareString.
    /// </summary>
    public delegate void GetMess(string mess);

    //组件相关。
    public const string Sns_Bind = "Sns_Bind";              //社交登陆。
    public const string Sns_loginOut = "Sns_loginOut";      //社交登出。
    /// <summary>
    /// The value sent is "sendSns2Ser", not the field name. The same applies to Sns_openLogin
    /// ("openLogin") and Sns_openTel ("Open_Tel").
    /// </summary>
    public const string Sns_SendSns2Ser = "sendSns2Ser";    //社交绑定。
    public const string Sns_Share = "Sns_Share";            //社交分享
    public const string Sns_openLogin = "openLogin";    //打开360登录窗口。
    public const string Sns_openTel = "Open_Tel";//打开体验服登录入口

    //调用组件方法 Sns_Invite(); 微信调用，此方法。
    public const string Sns_InviteFunc = "Sns_Invite_360";
    public const string Sns_ChangeNameFunc = "setPlayerName";
    public const string Sns_getNameFunc = "get360NickName";
    public const string Sns_rename = "rename";

    /// <summary>
    /// invite invoke this method.
    /// </summary>
    public void Sns_Invite()
    {
        AndriodFunc.call(Sns_InviteFunc);
    }

    public void Sns_ChangeName(string playerName)
    {
        AndriodFunc.call(Sns_ChangeNameFunc, playerName);
    }

    public string Sns_getPlayerName(string dName)
    {
        // The name comes back from the Android call. A null or empty result falls back to the
        // caller's dName, so an empty string "" yields dName unchanged.
        string Name = AndriodFunc.call<String>(Sns_getNameFunc);

        if (string.IsNullOrEmpty(Name))
        {
            return dName;
        }

        return Name;
    }



    /// <summary>
    /// 打开Android 端登录窗口
    /// </summary>
    public override void openLogin()
    {
        //调用Android登录接口
        AndriodFunc.call(Sns_openLogin);
    }

    public string getModel()
    {
		// The function name is passed as a literal here rather than through one of the constants
		// above.
		return AndriodFunc.call<String>("getMODEL");
    }
    public override void login(string SnsType)
    {
        // For WeChat, the bind call is deferred until loadTop4GetShareString hands back the share
        // text. If neither of its callbacks invokes gm, no Sns_Bind call is made.
        if (SnsType == SOCIALTYPE_WEIXIN)
        {
            loadTop4GetShareString(SOCIALTYPE_WEIXIN, delegate(string mess)
            {
                //调用Android登入接口
                AndriodFunc.call(Sns_Bind, SnsType, mess);
            });
        }
        else
        {
            // Every other social type binds at once, with null in place of the share text.
            AndriodFunc.call(Sns_Bind, SnsType, null);
        }
    }

    /// <summary>
    /// 社交登出
    /// </summary>
    public override void loginOut()
    {
        AndriodFunc.call(Sns_loginOut);
    }

    /// <summary>
    /// 社交->通知Android
    /// </summary>
    public override void send_Sns2Ser()
    {
        AndriodFunc.call(Sns_SendSns2Ser);
    }

    /// <summary>
    /// 社交分享
    /// </summary>
    public override void share(string SnsType, string shareURL)
    {
        // Sharing waits for the rank text in the same way as the WeChat login, then passes the
        // type, URL, text and a trailing null.
        loadTop4GetShareString(SnsType, delegate(string mess)
         {
             AndriodFunc.call(Sns_Share, SnsType,shareURL, mess, null);
         });
    }

    /// <summary>
    /// Builds share text from the player's leaderboard row. The text is handed to gm from a
    /// callback rather than returned.
    /// </summary>
    public static void loadTop4GetShareString(string SnsType, GetMess gm)
    {
        // This ID is both the request argument and the key used to find the player's own row in
        // the result.
        string playerID = Service.instance.p_getPlayerBasic().voPlayerInfo.playerId;

        Top_Loader<Vo_TopData>.instance.loadTop_Totle("0", playerID, delegate(System.Collections.Generic.IList<Vo_Top<Vo_TopData>> data)
        {
            foreach (var item in data)
            {
                // Only the first row whose playerId matches is used; the break stops the scan. If
                // no row matches, gm is never called.
                if (item.playerId == playerID)
                {
                    string mess = null;
                    // A rank or score below 1 gets the generic text "Share_S6_1". Otherwise
                    // "Share_S6" is formatted with {0} = index and {1} = score; for example, index
                    // 3 and score 1200 fill those two slots.
                    if (item.index < 1 || item.score < 1)
                    {
                        mess = StrLoader.instance.getString("Share_S6_1");
                    }
                    else
                    {
                        mess = StrLoader.instance.getString("Share_S6");
                        mess = string.Format(mess, item.index, item.score);
                    }
                    // A null gm is allowed; the leaderboard load still runs, but its text is
                    // dropped.
                    if (gm != null)
                    {
                        gm(mess);
                    }
                    break;
                }
            }
        }, () =>
        {
            // The second callback sends the generic "Share_S6_1" text, so callers still get a
            // message when this path is taken.
            if (gm != null)
            {
                gm(StrLoader.instance.getString("Share_S6_1"));
            }
        });
    }

    public override string getPlat()
    {
        string plat = AndriodFunc.call<string>("Sns_PlatformInfo");
        return plat;
    }

    public override void getLocation()
    {
        // Returns nothing; this method only issues the "Sns_Location" call.
        AndriodFunc.call("Sns_Location");
    }

    public override void getVersion()
    {
        // Returns nothing; this method only issues the "getPackVersion" call.
        AndriodFunc.call("getPackVersion");
    }

    /// <summary>
    /// 判断当前应用当前social媒体是否授权
    /// </summary>
    public override void Sns_isOauth(string snsType)
    {
        // Only issues the check; this method returns nothing.
        AndriodFunc.call("Sns_isOauth", snsType);
    }


    /// <summary>
    /// 打开体验服登录入口
    /// </summary>
    public override void open_Tel()
    {
        AndriodFunc.call(Sns_openTel);
    }

    public void rename(string name)
    {
        AndriodFunc.call(Sns_rename, name);
    }

}
