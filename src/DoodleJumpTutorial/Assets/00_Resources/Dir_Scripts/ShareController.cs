/*
 * Receives social sharing callbacks. ShareSucceed credits the service with a Weibo or WeiXin
 * share, then refreshes the game-over, friends-list and top-right windows. GetFriends resets the
 * pending submission with the current player's ID. GetSelfInfoDone later fills in the player's own
 * profile from JSON, serializes the whole submission, compresses it and posts it. Instance is set
 * in Start, which also runs in the editor because of ExecuteInEditMode.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

[ExecuteInEditMode()]
public class ShareController : MonoBehaviour {

    public class Vo_Sns
    {
        public string name;
        public string playerId;
        public string snsId;
        public string icon;
    }

    public class Vo_RP_SubmitSns
    {
      public  Vo_Sns myinfo;
      public  List<Vo_Sns> friends;
      public  string snsType;
    }

    public string postUrl;
    public string shareUrl = "http://pnm.veldemex.com";
    /// <summary>
    /// Shared by GetFriends, which resets it, and GetSelfInfoDone, which fills and posts it.
    /// </summary>
    private Vo_RP_SubmitSns voSubMitSns = new Vo_RP_SubmitSns();
    private string playerId;
    private string imgPath;
    private static ShareController _instance;
    private static Dictionary<string, int> uc;
    public static ShareController Instance
    {
        get
        {
            return _instance;
        }
    }

	// Use this for initialization

    void Start()
    {
        _instance = this;
    }

    public void OpenShareList(string shareText,string imgPathName)
    {
    }

    public void Initialize()
    {
        
    }

    public bool IsOauthWithSina()
    {
        return false;
    }

    public void SetImgPath(string imgPathName)
    {
        imgPath = imgPathName;
    }

    public void OauthWithSina()
    {
        
    }

    public void ShareSina(string shareText,string imgPathName)
    {
        
    }

    public void ShareWeiXin(string shareText, string imgPathName)
    {
        
    }

    public void GetFriends()
    {
        playerId = Service.instance.p_getPlayerBasic().voPlayerInfo.playerId;

        // Must run before GetSelfInfoDone, which writes into the myinfo object created here.
        voSubMitSns.friends = new List<Vo_Sns>();
        voSubMitSns.myinfo = new Vo_Sns();
    }

    //后台通知分享成功的命令。。。
    public void ShareSucceed(string platForm)
    {
        // Only sina and weixin credit a share. Any other platform string skips the credit, but all
        // three windows are still refreshed.
        switch (platForm)
        {
            case "sina":
                Debug.Log("Sina!!!!!");
                Service.instance.social_Share("SOCIALTYPE_WEIBO");
                break;
            case "weixin":
                Debug.Log("weixin!!!!!");
                Service.instance.social_Share("SOCIALTYPE_WEIXIN");
                break;
        }

        refreshGameOver();
        refreshFriendsTop();
        refreshTopRight();
    }

    public void OauthDone()
    {
        
    }

    public void GetFriendsDone(string jsonData)
    {
    }

    public void GetSelfInfoDone(string jsonData)
    {
        JsonData _j = JsonMapper.ToObject(jsonData);
        

        // The JSON needs snsId, name and icon keys. The player ID comes from the value GetFriends
        // stored, and snsType is always the Weibo type here.
        voSubMitSns.myinfo.snsId = _j["snsId"].ToString();
        voSubMitSns.myinfo.name = _j["name"].ToString();
        voSubMitSns.myinfo.icon = _j["icon"].ToString();
        voSubMitSns.myinfo.playerId = playerId;

        voSubMitSns.snsType = "SOCIALTYPE_WEIBO";

        string _jsonStr = JsonMapper.ToJson(voSubMitSns);
        
        // The whole submission, including a friends list that stays empty unless something added
        // to it after GetFriends, is compressed before posting.
        byte[] outp = ZipUtil.CompressIt(_jsonStr);

        string _default1 = "http://192.168.1.127:8888/sdk_server/Con_AddFriends.action";

        if (postUrl == string.Empty)
        {
            postUrl = _default1;
        }
        StartCoroutine(WebUtil.http(postUrl, outp, null, null, null));
    }

    private static void refreshTopRight()
    {
        CTopRightWindow topRightW = CWindowManager.GetWindow(ENUMWINDOWID.Win_TopRight) as CTopRightWindow;
        // Each refresh helper redraws its window only while that window's GameObject is active.
        if (topRightW.gameObject.activeSelf)
        {
            topRightW.RefreshWindow();
        }
    }

    private static void refreshFriendsTop()
    {
        CFriendsTopListWindow ftw = CWindowManager.GetWindow(ENUMWINDOWID.Win_FriendTopList) as CFriendsTopListWindow;
        if (ftw.gameObject.activeSelf)
        {
            ftw.reflushAddFrItem();
        }
    }

    private static void refreshGameOver()
    {
        CGameOverWindow gow = CWindowManager.GetWindow(ENUMWINDOWID.Win_GameOver) as CGameOverWindow;
        if (gow.gameObject.activeSelf)
        {
            gow.m_WonView.reflushShare();
            gow.m_WonView.refreshXuanYao();
        }
    }
}
