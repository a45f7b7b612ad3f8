/*
 * Shows the VIP reward package and chooses between a claim, a buy or a disabled button from the
 * service's answer. Creating the window calls refreshData, which asks the service for the VIP
 * rewards and maps its error code to a call of refresh with three values: a claimable flag, the
 * remaining days and a bought flag. refresh keeps the flag and the days in fields that the Start
 * click handlers read. The reward button therefore claims, opens the store or just closes,
 * depending on the last refresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// VIP奖品窗口
/// </summary>
public class CVIPRewardWindow : CWindow
{

    public CUIButton m_RewardBtn;
    public CUIButton m_backBtn;
    public CUIButton m_RwdBtnDisd;
    public CUIButton m_ConstBtn;
    public CUIButton[] jiangPin;
    public UILabel title;
    public UILabel content;

    private Vo_Activity vo;
    /// <summary>
    /// Last claimable flag and remaining days given to refresh; the reward button handler branches
    /// on both.
    /// </summary>
    private bool _theCanRewarded;
    private int _lastDayys;
    private static Dictionary<string,int> tr;
    /// <summary>
    /// Sprite drawn in the third slot whenever the package is shown as not obtainable.
    /// </summary>
    String m_DefaultRoleSprite = "R_8";


    public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
    {
        if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
        {
            return false;
        }
        refreshData();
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

    private void refreshData()
    {
        Vo_CallBackChange voc = Service.instance.vip_getVIPRewardInStore();
        // Only the first error code is examined; any code other than these two leaves the window
        // as its previous refresh left it.
        if (voc.error.Count > 0)
        {
            switch (voc.error[0])
            {
                // Zero days and not bought send refresh down its never-bought path: a buy button,
                // the 30-day title and a black-tinted role in the third slot.
                case "exception_36":
                    // VIP已经领取过当月的
                    this.refresh(voc.vipRewardList,false,0,false);
                    break;
                case "exception_35":
                    // Not claimable but bought: zero remaining days from Control_VIP gives the buy
                    // button with the Viprwd_S2 text, and any other count gives the disabled
                    // button.
                    this.refresh(voc.vipRewardList,false,Control_VIP.getDateTimeR(),true);
                    break;
                default:
                    break;
            }
        }
        else
        {
            // 没有错误，可以领取VIP奖励
            this.refresh(voc.vipRewardList,true, Control_VIP.getDateTimeR(),true);
        }
    }

    private void refresh(List<Vo_Reward> theVoList ,bool theCanRewarded,int theLastDays,bool theBought)
    {
        _lastDayys = theLastDays;
        _theCanRewarded = theCanRewarded;
        for (int i = 0; i < 3; i++)
        {
            jiangPin[i].gameObject.SetActive(false);
        }
        // Slots fill in list order after all three are hidden; the title is written only inside
        // this loop, so an empty list leaves the previous title.
        for (int i = 0; i < theVoList.Count; i++)
        {
            CUIButton cb = jiangPin[i];
            Vo_Reward vo_reward = theVoList[i];
            cb.gameObject.SetActive(true);
            string s_objId =vo_reward.rwObjId;
            if (s_objId == "DJ_12") s_objId = "store_2";
            cb.m_Sprite.spriteName = s_objId;
            string str = string.Empty;
            // Ids containing R_ resolve to a role name, with the Viprwd_S8 string as fallback when
            // the role table has no entry; DJ_ ids use the item name, and any other id leaves the
            // label empty.
            if (vo_reward.rwObjId.Contains("R_"))
            {
                Vo_Role role = Service.instance.f_getRole(vo_reward.rwObjId);
                if ( null != role ){
                    str = role.name;
                } else {
                    str = StrLoader.instance.getString("Viprwd_S8");
                }
            }
            else if (vo_reward.rwObjId.Contains("DJ_"))
            {
                str = Service.instance.f_getItem(vo_reward.rwObjId).itemName;
            }
            cb.m_Label.text = str;
            cb.m_Label2.text = string.Format(StrLoader.instance.getString("OpenBox_S4"),theVoList[i].rwCount.ToString());
            title.text = string.Format(StrLoader.instance.getString("Viprwd_S1"),theLastDays);
        }
        // VIP领取界面，处理几种情况。
        //  1.领奖界面
        m_ConstBtn.gameObject.SetActive(!theCanRewarded);
        // White leaves the sprite in its own colours; the not-obtainable branches below tint it
        // black.
        jiangPin[2].m_Sprite.color = new Color(1,1,1) ; // 默认给180贴图上色
        if (theCanRewarded)
        {
            // These labels get the string keys themselves, not text looked up through StrLoader as
            // the title does; fillText runs at the end.
            m_RewardBtn.m_Label.text = "Viprwd_S5";
            content.text = "Viprwd_S2";
            jiangPin[2].m_Sprite.color = new Color(1,1,1) ; // 默认给180贴图上色
            m_RewardBtn.gameObject.SetActive(true);
            m_RwdBtnDisd.gameObject.SetActive(false);
        }else
        {
            // Start hooks the back handler to whatever m_backBtn references when Start runs, so
            // this assignment changes which button gets that handler only if it happens earlier.
            m_backBtn = m_ConstBtn ;
            if ( theLastDays == 0 ){
                // 大于等于30天的情况， VIP已经长期有效，变为去购买的界面。
                if( theBought ){
                    // 购买成功，提示VIP期限并可前往领取包裹。
                    content.text = "Viprwd_S2" ;
                }else{
                    // 长期有效的情况、从来没有买过
                    content.text = "Viprwd_S7" ;
                    title.text = string.Format(StrLoader.instance.getString("Viprwd_S1"),30);
                    jiangPin[2].m_Sprite.spriteName = m_DefaultRoleSprite ;
                    jiangPin[2].m_Sprite.color = new Color(0,0,0) ; // 默认给180贴图上色
                }
                m_RewardBtn.m_Label.text ="Viprwd_S6";
                m_RewardBtn.gameObject.SetActive(true);
                m_RwdBtnDisd.gameObject.SetActive(false);
            }else{
                // 非长期VIP
                m_RwdBtnDisd.gameObject.SetActive(true);
                m_RewardBtn.gameObject.SetActive(false);
                content.text = "Viprwd_S4" ;
                jiangPin[2].m_Sprite.spriteName = m_DefaultRoleSprite ;
                jiangPin[2].m_Sprite.color = new Color(0,0,0) ; // 默认给180贴图上色
            }
        }
        fillText();
    }

	// Use this for initialization
	void Start () {
        UIEventListener.Get(m_RewardBtn.gameObject).onClick = delegate(GameObject go)
        {
            // Once claimed, the top-right window is refreshed; if PopWindow returns null, the game
            // state changes to ReturnBeforeStart. Every branch then disables this window.
            if ( _theCanRewarded )
            {
                Service.instance.vip_try2getReward();
                CTopRightWindow cw = (CTopRightWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_TopRight);
                cw.RefreshWindow();
                if (null == CWindowManager.PopWindow())
                {
                    CGame.instance.ChangeGameState(EnumGameState.ReturnBeforeStart, gameObject);
                }
            }else if( _lastDayys == 0 ){
                //点击去购买VIP
                CStoreMainWindow cw = (CStoreMainWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_Store, this.gameObject);
                cw.open(ENUMBTNVALUE.BTN_2, null);
            }
            CWindowManager.DisableWindow(m_WindowID, gameObject);
        };

        UIEventListener.Get(m_backBtn.gameObject).onClick = delegate(GameObject go)
        {
            if (null == CWindowManager.PopWindow())
            {
                CGame.instance.ChangeGameState(EnumGameState.ReturnBeforeStart, gameObject);
            }
            CWindowManager.DisableWindow(m_WindowID, gameObject);
        };
	}
}
