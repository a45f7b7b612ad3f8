/*
 * Shows the detail panel for one selected list entry, fed either by an activity record or by a
 * task record. Each refresh overload records which source it came from and keeps the record. It
 * then fills the title, description, reward slots and the two reward buttons, and runs the local
 * text filler. The click handler registered in Start reads that stored source and record, so a
 * refresh must happen before the reward button is pressed. On a claim it calls the service and
 * pushes the returned list back into the activity window to rebuild it.
 */
using UnityEngine;

public class CHuoDongItemDetail : MonoBehaviour
{
    public CUIButton m_RewardBtn;
    public CUIButton m_RwdBtnDisd;
    public CUIButton[] jiangPin;
    public UILabel title;
    public UILabel content;

    public enum DataSource { None, Activity, Mission };

    Vo_Activity m_ActivityVo;
    Vo_TaskN m_TaskVo;

    /// <summary>
    /// Written only through mDataFrom by the refresh overloads and read by the click handler to
    /// pick the activity or the task branch.
    /// </summary>
    DataSource m_DataFrom;
    DataSource mDataFrom {
        set { this.m_DataFrom = value; }
    }

    //初始化活动的信息
    public void refresh(Vo_Activity vo)
    {
        mDataFrom = DataSource.Activity;
        m_ActivityVo = vo;

        title.text = vo.name;

        // Hides the first three slots first, so slots left over from a record with more rewards do
        // not stay visible.
        for (int i = 0; i < 3; i++)
        {
            jiangPin[i].gameObject.SetActive(false);
        }
        // Rewards go into slots in list order, so reward i appears in slot i.
        for (int i = 0; i < vo.aRewards.Count; i++)
        {
            CUIButton cb = jiangPin[i];
            Vo_AReward ar = vo.aRewards[i];
            cb.gameObject.SetActive(true);

            string strIcon = ar.ar_objId;
            // This one reward id is shown with a different sprite name than its own id; every
            // other id is used directly as the sprite name.
            if (strIcon == "DJ_12")
                strIcon = "store_2";

            cb.m_Sprite.spriteName = strIcon;
            string rwdName = string.Empty;
            // The name lookup is chosen by id prefix: ids containing "ZJ_" use the vehicle table,
            // ids containing "DJ_" use the item table, and any other id leaves the name empty.
            if (ar.ar_objId.Contains("ZJ_"))
            {
                rwdName = Service.instance.f_getVehicle(ar.ar_objId).name;
            }
            else if (ar.ar_objId.Contains("DJ_"))
            {
                rwdName = Service.instance.f_getItem(ar.ar_objId).itemName;
            }
            cb.m_Label.text = rwdName;
            // A count of 5 shows "+5"; a count of zero or less shows "+?".
            cb.m_Label2.text = ar.ar_num > 0 ? string.Format("+{0}", ar.ar_num) : "+?";
        }
        // Activities that can be claimed switch to their claimable description text.
        content.text = vo.canAward ? vo.des_canAward : vo.des;

        //前作 礼物&商店按钮出现
        bool specialCase = vo.id.Contains("ACT_2") ? true : false;
        m_RewardBtn.gameObject.SetActive(
            specialCase || vo.canAward);
        string btnLabel = null;
        if (specialCase)
        {
            btnLabel = vo.canAward ?
                StrLoader.instance.getString("GuideRewardWindow_S3")/*试试手气*/:
                StrLoader.instance.getString("GuideRewardWindow_S4")/*前往商店*/;
        }
        else
        {
            btnLabel = StrLoader.instance.getString("GuideRewardWindow_S3");
        }

        m_RewardBtn.m_Label.text = btnLabel;
        // The disabled button is the exact complement of the active one. For example, a normal
        // activity with canAward false hides the reward button and shows the disabled one.
        m_RwdBtnDisd.gameObject.SetActive(!specialCase && !vo.canAward);

        fillText();
    }

    public void refresh(Vo_TaskN vo)
    {
        mDataFrom = DataSource.Mission;
        m_TaskVo = vo;

        // The claim button shows only for a finished task whose reward has not been taken;
        // otherwise the disabled button shows.
        m_RewardBtn.gameObject.SetActive(vo.finish && !vo.reward);
        m_RwdBtnDisd.gameObject.SetActive(!vo.finish || vo.reward);
        m_RewardBtn.m_Label.text = StrLoader.instance.getString("GuideRewardWindow_S3");
        title.text = vo.t_name;
        content.text = vo.t_des;

        int itemsLen = jiangPin.Length;
        for (int i = 0; i < itemsLen; i++)
        {
            // A task has a single reward, so it always goes into the middle slot (index 1) and
            // every other slot is hidden.
            if (i != 1)
            {
                jiangPin[i].gameObject.SetActive(false);
                continue;
            }

            CUIButton cb = jiangPin[i];
            cb.gameObject.SetActive(true);

            string strIcon = vo.tr_objId;
            if (strIcon == "DJ_12")
                strIcon = "store_2";

            cb.m_Sprite.spriteName = strIcon;
            string rwdName = string.Empty;
            if (vo.tr_objId.Contains("ZJ_"))
            {
                rwdName = Service.instance.f_getVehicle(vo.tr_objId).name;
            }
            else if (vo.tr_objId.Contains("DJ_"))
            {
                rwdName = Service.instance.f_getItem(vo.tr_objId).itemName;
            }
            cb.m_Label.text = rwdName;
            // Same count format as activities: "+3" for 3, "+?" for zero or less.
            cb.m_Label2.text = vo.tr_count > 0 ? string.Format("+{0}", vo.tr_count) : "+?";
        }

        fillText();
    }

    void Start()
    {
        UIEventListener.Get(m_RewardBtn.gameObject).onClick = (GameObject go) =>
        {
            // An activity button is visible only when it can be claimed or belongs to the ACT_2
            // case. The else branch below is therefore reached only by the ACT_2 store path.
            if (m_DataFrom == DataSource.Activity)
            {
                if (m_ActivityVo.canAward)
                {
                    CRewardResultWindow window = CWindowManager.EnableWindow(ENUMWINDOWID.Win_RewardResult, gameObject) as CRewardResultWindow;
                    window.showDataFromActivty(m_ActivityVo);

                    // The result window is opened before the claim request. The activity list
                    // returned by the claim is what the list window is rebuilt from.
                    Vo_CallBackChange cb = Service.instance.act_try2GetRewardA(m_ActivityVo.id, CFriendsTopListWindow.s_FriendCount);

                    //刷新活动列表界面信息
                    CHuoDongWindow w = CWindowManager.GetWindow(ENUMWINDOWID.Win_HuoDong) as CHuoDongWindow;
                    w.resetHuoDongData(cb.activityList);
                }
                else
                {
                    CStoreMainWindow window = CWindowManager.EnableWindow(ENUMWINDOWID.Win_Store, gameObject) as CStoreMainWindow;
                    window.open(ENUMBTNVALUE.BTN_2, null);
                }
            }
            else if (m_DataFrom == DataSource.Mission)
            {
                // Repeats the visibility condition, so a press on a task that is already claimed
                // or unfinished does nothing.
                if (m_TaskVo.finish && !m_TaskVo.reward)
                {
                    CRewardResultWindow window = CWindowManager.EnableWindow(ENUMWINDOWID.Win_RewardResult, gameObject) as CRewardResultWindow;
                    window.showDataFromTask(m_TaskVo);

                    Vo_CallBackChange cb = Service.instance.task_TaskNAward(m_TaskVo.id);

                    //刷新活动列表界面信息
                    CHuoDongWindow w = CWindowManager.GetWindow(ENUMWINDOWID.Win_HuoDong) as CHuoDongWindow;
                    // Rebuilds the mission list from the player task list returned by the claim,
                    // which also re-selects the first sorted task.
                    w.ResetMissionData(cb.voPlayerInfo.ownTaskN);
                }
            }
        };
    }

    protected void fillText()
    {
        // Runs the text filler only if this object has one; without it, nothing happens.
        Beh_FillText4NGUI_Local fillHelper = GetComponent<Beh_FillText4NGUI_Local>();
        if (fillHelper != null) fillHelper.fillTextNow();
    }
}
