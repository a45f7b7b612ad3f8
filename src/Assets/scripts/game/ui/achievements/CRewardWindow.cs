/*
 * Shows an activity's rewards, its description and a claim button, and handles claiming. refresh
 * stores the activity and sets every label and button from two inputs: its canAward flag, and
 * whether its id marks it as an ACT_2 activity. The click handlers in Start read that stored
 * activity, so refresh must run before any click. Claiming asks the service for the reward and
 * pushes the returned activity list into the activity window, while the back button reloads that
 * window's data; both then close this window.
 */
using System;
using UnityEngine;

/// <summary>
/// 奖品窗口
/// </summary>
public class CRewardWindow : CWindow
{

    public CUIButton m_RewardBtn;
    public CUIButton m_backBtn;
    public CUIButton m_RwdBtnDisd;
    public CUIButton[] jiangPin;
    public UILabel title;
    public UILabel content;

    /// <summary>
    /// Set by refresh and read by the reward button handler at click time.
    /// </summary>
    Vo_Activity vo;

    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        return true;
    }

    public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        return true;
    }


    public void refresh(Vo_Activity vo)
    {
        this.vo = vo;
        title.text = vo.name;
        for (int i = 0; i < 3; i++)
        {
            jiangPin[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < vo.aRewards.Count; i++)
        {
            CUIButton cb = jiangPin[i];
            Vo_AReward vo_areward = vo.aRewards[i];
            cb.gameObject.SetActive(true);
            string s_objId =vo_areward.ar_objId;
            if (s_objId == "DJ_12") s_objId = "store_2";
            cb.m_Sprite.spriteName = s_objId;
            string str = string.Empty;
            if (vo_areward.ar_objId.Contains("ZJ_"))
            {
                str = Service.instance.f_getVehicle(vo_areward.ar_objId).name;
            }
            else if (vo_areward.ar_objId.Contains("DJ_"))
            {
                str = Service.instance.f_getItem(vo_areward.ar_objId).itemName;
            }
            cb.m_Label.text = str;
            // Counts appear as "+n" only while the reward can be claimed; otherwise the count
            // label is blanked.
            cb.m_Label2.text = vo.canAward ? string.Format("+{0}", vo_areward.ar_num) : string.Empty;
        }
        content.text = vo.canAward ? vo.des_canAward : vo.des;
        // Contains matches anywhere in the id, so any id holding the substring ACT_2 takes this
        // path.
        bool b = vo.id.Contains("ACT_2") ? true : false;
        // ACT_2 activities always show this button and others only when claimable; the disabled
        // copy below covers the remaining case, so exactly one of the two buttons is visible.
        m_RewardBtn.gameObject.SetActive(b || vo.canAward);
        string s = null;
        if (b)
        {
            // An ACT_2 activity gets the S3 text when claimable and the S4 text when not; every
            // other activity gets S3, since its button only shows when claimable.
            s = vo.canAward ? StrLoader.instance.getString("GuideRewardWindow_S3") : StrLoader.instance.getString("GuideRewardWindow_S4");
        }
        else
        {
            s = StrLoader.instance.getString("GuideRewardWindow_S3");
        }
        m_RewardBtn.m_Label.text = s;
        m_RwdBtnDisd.gameObject.SetActive(!b && !vo.canAward);
        fillText();
    }

	// Use this for initialization
	void Start () {
        UIEventListener.Get(m_RewardBtn.gameObject).onClick = delegate(GameObject go)
        {
            if (vo.canAward)
            {
                Vo_CallBackChange voc = Service.instance.act_try2GetRewardA(vo.id, CFriendsTopListWindow.s_FriendCount);
                CHuoDongWindow huodongW = (CHuoDongWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_HuoDong);
                huodongW.resetHuoDongData(voc.activityList);
            }
            else
            {
                // Reached only for ACT_2 activities that cannot be claimed, because refresh hides
                // this button in every other unclaimable case; the store opens with BTN_2.
                CStoreMainWindow cw = (CStoreMainWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_Store, this.gameObject);
                cw.open(ENUMBTNVALUE.BTN_2, null);
            }
            CWindowManager.DisableWindow(m_WindowID, gameObject);
        };

        UIEventListener.Get(m_backBtn.gameObject).onClick = delegate(GameObject go)
        {
            CHuoDongWindow huodongW = (CHuoDongWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_HuoDong);
            huodongW.initHuoDongData();
            CWindowManager.DisableWindow(m_WindowID, gameObject);
        };
	}
}
