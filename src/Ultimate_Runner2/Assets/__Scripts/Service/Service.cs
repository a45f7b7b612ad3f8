using System.Collections;
using System.Collections.Generic;
using System;

public class Service
{
    /// <summary>
    /// The one shared object; it is null until init runs, and a later init call replaces it with a
    /// new instance whose unit fields start out null again.
    /// </summary>
    private static Service s_Instance;

    /// <summary>
    /// Only p_savePlayer uses this, so every method that persists player changes depends on it
    /// being assigned.
    /// </summary>
    public ServiceArchive serviceArchive;
    public ServiceUnit_Player su_player;
    public ServiceUnit_Item su_item;
    public ServiceUnit_Role su_role;
    public ServiceUnit_Vehicle su_vehicle;
    public ServiceUnit_TurnTable su_turnTable;
    public ServiceUnit_Goddess su_goddess;
    public ServiceUnit_TemData su_temData;
    public ServiceUnit_Stage su_stage;
    public ServiceUnit_SGData su_sgd;
    public ServiceUnit_TaskN su_taskN;

    public ServiceUnit_NoviceTrigger su_noviceTrigger;
    public ServiceUnit_Resurrection su_resurrection;

    public SreviceUnit_SocialReward su_socialReward;

    public ServiceUnit_Road su_road;
    public ServiceUnit_RoadSpeed su_roadSpeed;

    public ServiceUnit_ShareReward su_shareReward;
    public ServiceUnit_NoviceReward su_noviceReward;

    public ServiceUnit_Activity su_Activity;

    public ServiceUnit_StartGameProps su_startGameProps;

    public ServiceUnit_Pay su_pay;

    public IDailyAwards dailyAwards;//每日签到

    /// <summary>
    /// dailyShare, dailyVIPReward and dailyLR4ACT4 are used in one pattern in this class: sign()
    /// refreshes the day's state, todayAwardsSurplusAwards() reports how many awards are left
    /// today, and a try2Receive call marks them taken after the reward is granted.
    /// </summary>
    public IDailyAwards dailyShare;//分享

    public IDailyAwards dailyRewardF;

    public Daily_VIP_Reward dailyVIPReward;

    public Daily_Login_Reward4ACT_4 dailyLR4ACT4;

    public Daily_TaskN dailyTaskN;

    public delegate void Event_RoadSpeed();

    public event Event_RoadSpeed event_RS_Handler;

    /// <summary>
    /// m_CurtRoadLength2Start is compared with this bound: starting at it, or being reset to it by
    /// r_resetRoadParam, makes the next r_getRoads call fetch a new road type instead of copying
    /// from the current one.
    /// </summary>
    const int mc_MaxRoadLength2Start = 99;
    const int mc_MinRoadLength2Start = 0;

    /// <summary>
    /// Crash scores waiting to be applied; addScoreAfterBatter appends them, c_try2SetBatterScore
    /// applies one per call from the front, and c_try2SetAllBatterScore applies the rest and
    /// empties the list.
    /// </summary>
    List<float> scorePool4Batter = new List<float>();
    public static ENUMTestState roadM = ENUMTestState.Normal;
    /// <summary>
    /// Request flag set by r_changeDj12ToDj7 and cleared by r_dj12ToDj7 only once a DJ_12 entry has
    /// been turned into DJ_7, so the request carries over road fetches until a match is found.
    /// </summary>
    private bool road_dj12ToDj7 = false;

    /// <summary>
    /// Grid of the current road type indexed [column, row]; r_getRoads copies ten-row slices of
    /// eight columns out of it.
    /// </summary>
    private List<Vo_Road>[,] m_CurtRoadData = null;
    private int m_CurtRoadLength2Start = mc_MaxRoadLength2Start;
    

    /// <summary>
    /// Maps countdown keys (item ids, the current goddess id, "cd_interval_G", "cd_interval_V") to
    /// remaining times; td_pause creates and fills it and td_continue replays it, so td_pause has
    /// to run before td_continue.
    /// </summary>
    private Hashtable recordCD;
    static Dictionary<string, int> og;
    static Dictionary<string, int> oh;
    static Dictionary<string, int> oi;
    static Dictionary<string, int> oj;
    static Dictionary<string, int> ok;
    static Dictionary<string, int> ol;
    static Dictionary<string, int> om;
    static Dictionary<string, int> oo;
    static Dictionary<string, int> op;

    /// <summary>
    /// The parameter is not read; the units and daily objects are attached to the instance after
    /// construction.
    /// </summary>
    private Service(AssetBundleRes assetBundle)
    {

    }

    /// <summary>
    /// 获取单例
    /// </summary>
    public static Service instance
    {
        get
        {
            return s_Instance;
        }
    }

    public static void init(AssetBundleRes assetBundle)
    {
        s_Instance = new Service(assetBundle);
    }

    /// <summary>
    /// 避免构造方法里面有耗时的方法，可以放在这里
    /// </summary>
    public void build()
    {

    }

    /// <summary>
    /// 记录出现过的不出现的某游戏对象，并返回是否记录过。
    /// 当返回值true时，该obj被记录过，反之，则没被记录过。
    /// </summary>
    /// <param name="objId"></param>
    /// <returns></returns>
    public bool firstAppearObj(string objId)
    {
        // Returns true only on the first call for a given objId, writing the marker at that
        // moment; every later call returns false, including in later sessions because PlayerPrefs
        // keeps the key. For objId "X" the key is "OFAppear_X".
        string key = string.Format("OFAppear_{0}", objId);
        if (UnityEngine.PlayerPrefs.HasKey(key))
        {
            return false;
        }
        else
        {
            UnityEngine.PlayerPrefs.SetString(key, objId);
            return true;
        }
    }

    #region 活动界面
    /// <summary>
    /// {0} is replaced by the activity id, so ACT_2 is recorded under "key_act_click_ACT_2".
    /// </summary>
    static string key_act_click = "key_act_click_{0}";// 活动界面点击事件
    /// <summary>
    /// Holds the DateTime.ToString() text of the moment ACT_1 becomes claimable again.
    /// </summary>
    static string key_act1_getTime = "key_act1_getTime";// 活动1领取时间
    /// <summary>
    /// Holds the DateTime.ToString() text of the last time ca_canShow allowed a show.
    /// </summary>
    static string key_ca_showTimeRecord = "key_ca_showTimeRecord";    // 活动5记录展示时间

    private bool clicked(string actId)
    {
        // Only the existence of the key counts; the value written by act_setClicked is never read.
        string key = string.Format(key_act_click, actId);
        if (UnityEngine.PlayerPrefs.HasKey(key))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 记录活动界面点击事件
    /// </summary>
    /// <param name="actId"></param>
    public void act_setClicked(string actId)
    {
        // Ids that are null or lack "ACT_" are not recorded, so clicked() keeps returning false
        // for them and they stay marked as new.
        if (actId != null && actId.Contains("ACT_"))
        {
            string key = string.Format(key_act_click, actId);
            UnityEngine.PlayerPrefs.SetString(key, actId);
        }
    }

    // 活动界面要显示通知
    public bool act_showTip(int friendNum)
    {
        // Building the list runs every activity's show handler, which sets its flags and may
        // register a Clock countdown, so asking for the tip has those side effects too.
        var aList = act_refActList(friendNum);
        foreach (var item in aList)
        {
            // A visible, active activity raises the tip when it has never been clicked, or when
            // its reward is ready and not yet taken.
            if (item.show && item.activating)
            {
                if (!clicked(item.id)) { return true; }
                if (!item.award && item.canAward) { return true; }
            }
        }
        return false;
    }
    // 获取活动列表
    public Vo_CallBackChange act_showActivity(int friendNum)
    {
        var vo = new Vo_CallBackChange();
        // The list comes from act_refActList, so the activities' flags, texts and countdowns are
        // recomputed on every request.
        vo.activityList = act_refActList(friendNum);
        return vo;
    }

    /// <summary>
    /// Returns null when su_Activity has no list; otherwise only active activities whose handler
    /// left show true are included.
    /// </summary>
    private List<Vo_Activity> act_refActList(int friendNum)
    {
        List<Vo_Activity> aList = null;
        var activityList = su_Activity.getActivitys();
        if (activityList != null)
        {
            aList = new List<Vo_Activity>();
            foreach (var item in activityList)
            {
                if (item.activating)
                {
                    // Each handler sets show, award, canAward, status and reward amounts on the
                    // activity object in place.
                    switch (item.id)
                    {
                        case "ACT_1":// 有多少个邀请好友
                            a_showACT_1(item, friendNum);
                            break;
                        case "ACT_2":// 返回DJ_13的数量，可以根据其余条件调整。程序自我解释型，意义不大，后台修改。道具说明修改建议：根据25个宝石的道具说明（花费/获得），按公式计算。
                            a_showACT_2(item);
                            break;
                        case "ACT_3":
                            a_showACT_3(item);
                            break;
                        case "ACT_4":
                            a_showACT_4(item);
                            break;
                        // Ids without a handler keep their show value but can never be claimed.
                        default:
                            item.award = true;
                            item.canAward = false;
                            break;
                    }
                    // newA marks activities the player has not opened yet, based on the
                    // PlayerPrefs click record.
                    if (!clicked(item.id))
                    {
                        item.newA = true;
                    }
                    else
                    {
                        item.newA = false;
                    }
                    if (item.show) { aList.Add(item); }
                }
            }
        }
        return aList;
    }

    // 领取活动奖励
    public Vo_CallBackChange act_try2GetRewardA(string activityId, int friendNum)
    {
        // The claim handler runs only for an existing, active activity, and the player is saved
        // whenever it runs, even if the handler granted nothing; the refreshed player and list are
        // returned in every case.
        var vo = new Vo_CallBackChange();
        var activityOne = su_Activity.getActivity(activityId);
        if (activityOne != null && activityOne.activating)
        {
            switch (activityOne.id)
            {
                case "ACT_1":
                    a_getACT_1(friendNum, ref vo, activityOne);
                    break;
                case "ACT_2":
                    a_getACT_2(ref vo, activityOne);
                    break;
                case "ACT_3":
                    a_getACT_3(ref vo, activityOne);
                    break;
                case "ACT_4":
                    a_getACT_4(ref vo, activityOne);
                    break;
                default:
                    break;
            }
            // 奖励领取成功后，修改user的活动数据
            p_savePlayer();
        }
        // Rebuilding after the claim lets the caller show the new state, such as ACT_1's restarted
        // countdown.
        vo.voPlayerInfo = su_player.getPlayer();
        vo.activityList = act_refActList(friendNum);
        return vo;
    }
    // ACT_1
    // 活动CD倒计时结束时间，用字符串的时间表示
    private string act_1_getTime()
    {
        // The first read seeds the end time at now plus intervalAward, so on a fresh install ACT_1
        // only becomes claimable after one full interval.
        if (!UnityEngine.PlayerPrefs.HasKey(key_act1_getTime))
        {
            act_1_setTime();
        }
        return UnityEngine.PlayerPrefs.GetString(key_act1_getTime);
    }
    // ACT_1
    // 设置活动CD倒计时结束时间
    private void act_1_setTime()
    {
        var a = su_Activity.getActivity("ACT_1");
        if (a != null)
        {
            // intervalAward is treated as seconds: with 3600 the next claim opens one hour from
            // now.
            var dt = TimeGeter.getNow().AddSeconds(a.intervalAward);
            // Written with DateTime.ToString and read back with DateTime.Parse, both using the
            // current culture.
            UnityEngine.PlayerPrefs.SetString(key_act1_getTime, dt.ToString());
        }
    }
    // ACT_1
    private void a_showACT_1(Vo_Activity vo, int friendNum)
    {
        // ACT_1 is always listed; only its claimable state changes.
        vo.show = true;
        var dt = (DateTime.Parse(act_1_getTime()));
        var now = TimeGeter.getNow();
        // Claimable once now reaches the stored time; the shown reward becomes per-friend gold
        // times friends, for example 50 × 3 = 150.
        if (now >= dt)
        {
            vo.award = false;
            vo.canAward = true;
            vo.status = Vo_Activity.EnumStatus.Type_3;
            vo.aRewards[0].ar_num = vo.aRewards[0].ar_num_friends * friendNum;
        }
        else
        {
            vo.award = true;
            vo.canAward = false;
            vo.status = Vo_Activity.EnumStatus.Type_2;
            // ToFileTime gives 100-nanosecond ticks; their difference divided by
            // CD_Activity.tSecond, truncated to int, is added to the clock's GMT time to form the
            // countdown's aim time.
            var cdi = (int)((dt.ToFileTime() - now.ToFileTime()) / CD_Activity.tSecond);
            Clock.getInstance().addActivityCD(vo.id, new CD_Activity(Clock.getInstance().getGMTTime() + cdi, vo.id));
        }
        // des and des_canAward are format strings whose {0} receives the friend count.
        vo.des = string.Format(vo.des, friendNum.ToString());
        vo.des_canAward = string.Format(vo.des_canAward, friendNum.ToString());

        // With no friends the reward can never be claimed, even when the timer has run out and the
        // status says claimable.
        if (friendNum < 1) { vo.canAward = false; }
    }

    // ACT_1
    private void a_getACT_1(int friendNum, ref Vo_CallBackChange cbc, Vo_Activity vo)
    {
        // Needs at least one friend and an expired timer; the gold is the per-friend amount times
        // friends (50 × 4 = 200), and act_1_setTime then starts the next interval from now.
        if (friendNum > 0)
        {
            var dt = (DateTime.Parse(act_1_getTime()));
            var now = TimeGeter.getNow();
            if (now >= dt)
            {
                // 给奖励
                int gold = vo.aRewards[0].ar_num_friends;
                su_player.addGold(gold * friendNum, false);
                cbc.voPlayerChange.c_gold = gold * friendNum;
                act_1_setTime();
            }
        }
    }

    /// <summary>
    /// Returns the amount FirstPay recorded on the first payment, which pay_success stores from the
    /// purchased gem count.
    /// </summary>
    private int act_act2_getGem()
    {
        // 返回DJ_13的数量，可以根据其余条件调整。程序自我解释型，意义不大，后台修改。道具说明修改建议：根据25个宝石的道具说明（花费/获得），按公式计算。
        return FirstPay.getFirstPayCount();
    }

    public float a_getACT_2_C_FirstCharge()
    {
        // Reads the factory's ACT_2 entry directly and returns the DJ_13 first-charge coefficient,
        // or 0 when that entry or reward is absent.
        var vo = Factory_Activity.instance.getActivity("ACT_2");
        if (vo != null && vo.aRewards != null)
        {
            foreach (var araw in vo.aRewards)
            {
                if (araw.ar_objId.Equals("DJ_13"))
                {
                    return araw.ar_c_firstCharge;
                }
            }
        }
        return 0;
    }

    // ACT_2
    private void a_showACT_2(Vo_Activity vo)
    {
        // Three states: already claimed hides the activity and expands its DJ_24 entry into the
        // first-charge bundle; paid but unclaimed is claimable; never paid shows status Type_1
        // without a claim.
        vo.show = true;
        if (su_player.getRewardFC())// 已领取过
        {
            // 使用后舍弃
            vo.show = false;
            vo.status = Vo_Activity.EnumStatus.Type_0;
            vo.award = true;
            vo.canAward = false;

            var aRewards = new List<Vo_AReward>();
            // Only DJ_24 is expanded, each bundle reward becoming its own entry; every other
            // reward is cloned unchanged.
            foreach (var aR in vo.aRewards)// 转换出DJ_24的内容
            {
                if (aR.ar_objId.Equals("DJ_24"))
                {
                    var rewards = su_item.getFirstChargeReward();
                    foreach (var r in rewards)
                    {
                        Vo_AReward vo_ar = new Vo_AReward();
                        vo_ar.ar_objId = r.rwObjId;
                        vo_ar.ar_num = r.rwCount;
                        vo_ar.ar_unlock = r.rwUnlock;
                        aRewards.Add(vo_ar);
                    }
                }
                else { aRewards.Add(aR.cloneVo()); }
            }
            vo.aRewards = aRewards;
        }
        else
        {
            vo.award = false;
            // Any recorded payment qualifies; the gem reward is then set from the first payment
            // and the DJ_13 coefficient.
            if (su_player.getPayTimes() >= 1)// 已经付费过
            {
                vo.canAward = true;
                float c = 0;
                foreach (var araw in vo.aRewards)
                {
                    if (araw.ar_objId.Equals("DJ_13"))
                    {
                        c = araw.ar_c_firstCharge;
                        // System.Math.Round rounds halves to even: 60 gems × 0.5 gives 30, and 5 ×
                        // 0.5 = 2.5 gives 2.
                        araw.ar_num = (int)System.Math.Round(act_act2_getGem() * c);
                        // Only the first DJ_13 entry is used; without one, c stays 0 and the text
                        // shows 0.
                        break;
                    }
                }
                vo.des_canAward = string.Format(vo.des_canAward,
                            ((int)System.Math.Round(act_act2_getGem() * c)).ToString());
                vo.status = Vo_Activity.EnumStatus.Type_3;
            }
            else
            {
                vo.canAward = false;
                vo.status = Vo_Activity.EnumStatus.Type_1;
            }
        }
    }

    // ACT_2
    // 领取后的偏移数据处理
    private void a_getACT_2(ref Vo_CallBackChange cbc, Vo_Activity vo)
    {
        // getRewardFC guards the claim, and setGetRewardFC(true) is set afterwards, so the bundle
        // is granted once.
        if (!su_player.getRewardFC())
        {
            foreach (var ar in vo.aRewards)
            {
                // Contains is used, so any id holding "DJ_" anywhere takes this branch; DJ_ ids
                // other than the three cases are skipped.
                if (ar.ar_objId.Contains("DJ_"))
                {
                    switch (ar.ar_objId)
                    {
                        case "DJ_13":
                            // 计算DJ_13的数量
                            int gemCount = act_act2_getGem();
                            // The gem count is recomputed from the first payment and the
                            // coefficient rather than taken from ar_num, so it matches what
                            // a_showACT_2 displayed.
                            int count = (int)System.Math.Round(gemCount * ar.ar_c_firstCharge);
                            su_item.receiveItem(ar.ar_objId, count, false);
                            cbc.voPlayerChange.c_items.Add(new Vo_EntyItem(ar.ar_objId, count));
                            TG_Analysisor_android.td_onReward(count, "首充赠送:" + vo.id);
                            break;
                        case "DJ_12":
                            su_player.addGold(ar.ar_num, false);
                            cbc.voPlayerChange.c_gold += ar.ar_num;
                            break;
                        case "DJ_24":
                            useItem_DJ24(ref cbc);
                            break;
                        default:
                            break;
                    }
                }
                else if (ar.ar_objId.Contains("ZJ_"))
                {
                    // Vehicle rewards either unlock the vehicle, which also re-checks ownership
                    // tasks, or add ar_num trial uses.
                    if (ar.ar_unlock)
                    {
                        su_vehicle.unlockVehicle(ar.ar_objId, false);
                        su_taskN.t_try2Done_ROrVOwn(false);
                    }
                    else if (ar.ar_num > 0)
                    {
                        su_vehicle.setExperienceNum(ar.ar_objId, ar.ar_num, false);
                    }
                }
            }
            //标记获取过
            su_player.setGetRewardFC(true);
            p_savePlayer();
        }
    }
    // ACT_3
    // 获取访问归来活动的bck_count
    private int act_act3_getGem(DateTime dateTime_start)
    {
        // 获取访问归来活动的bck_count
        return UActivity.get_Activity_back_count(dateTime_start);
    }

    // ACT_3
    private void a_getACT_3(ref Vo_CallBackChange cbc, Vo_Activity vo)
    {
        // Grants only when the return window, startDate plus days, has ended, it has not been
        // claimed yet and the return count is positive; each DJ_13 entry gives round(count ×
        // ar_c_consumption) gems, such as 40 × 0.25 = 10.
        var dt = (DateTime.Parse(vo.startDate));
        var edt = dt.AddDays(vo.days);
        var now = TimeGeter.getNow();
        if (UActivity.is_Activity_back_isGetAward(dt))// 已经领过
        {

        }
        else
        {
            if (now >= edt)
            {
                //计算得到的DJ_13的消耗数量
                int c = act_act3_getGem(dt);
                if (c > 0)
                {
                    foreach (var ar in vo.aRewards)
                    {
                        switch (ar.ar_objId)
                        {
                            case "DJ_13":
                                int bck_count = UActivity.get_Activity_back_count(dt);
                                int dj13 = (int)System.Math.Round(bck_count * ar.ar_c_consumption);
                                su_item.receiveItem(ar.ar_objId, dj13, false);
                                cbc.voPlayerChange.c_items.Add(new Vo_EntyItem(ar.ar_objId, dj13));
                                break;
                            default:
                                break;
                        }
                    }
                    // Called only after a positive count was granted; with a zero count nothing is
                    // granted or cleared.
                    UActivity.activity_back_clear(dt);
                }
            }
        }
    }

    // ACT_3
    private void a_showACT_3(Vo_Activity vo)
    {
        // States: already claimed hides and deactivates; before start shows Type_4; after the end
        // with a positive count is claimable; after the end with none hides and deactivates;
        // during the window shows a countdown to the end.
        vo.show = true;
       var dt = (DateTime.Parse(vo.startDate));
        var edt = dt.AddDays(vo.days);
        var now = TimeGeter.getNow();

        if (UActivity.is_Activity_back_isGetAward(dt))
        {
            vo.show = false;
            vo.activating = false;
            vo.award = true;
            vo.canAward = false;
            // 停用
        }
        else
        {
            vo.award = false;
            if (now < dt)
            {
                vo.status = Vo_Activity.EnumStatus.Type_4;
            }
            else if (now >= edt)
            {
                if (UActivity.get_Activity_back_count(dt) > 0)
                {
                    vo.canAward = true;
                    int ca = act_act3_getGem(dt);
                    Vo_AReward ar = null;
                    foreach (var item in vo.aRewards)
                    {
                        if (item.ar_objId.Equals("DJ_13"))
                        {
                            // The int cast truncates: 7 × 0.5 shows 3.
                            item.ar_num = (int)(ca * item.ar_c_consumption);
                            ar = item;
                        }
                    }
                    vo.des_canAward = string.Format(vo.des_canAward,
                    ca.ToString(), ar.ar_num.ToString());
                    vo.status = Vo_Activity.EnumStatus.Type_3;
                }
                else
                {
                    vo.show = false;
                    vo.activating = false;
                    vo.award = true;
                    vo.canAward = false;
                }
            }
            else
            {
                vo.canAward = false;
                vo.status = Vo_Activity.EnumStatus.Type_2;
                // The countdown runs to the window's end, when the reward can first be claimed.
                var cdi = (int)((edt.ToFileTime() - now.ToFileTime()) / CD_Activity.tSecond);
                Clock.getInstance().addActivityCD(vo.id, new CD_Activity(Clock.getInstance().getGMTTime() + cdi, vo.id));
            }
        }
    }
    // ACT_4
    private void a_getACT_4(ref Vo_CallBackChange cbc, Vo_Activity vo)
    {
        // Claiming needs now strictly inside the window, so the start instant itself is not
        // claimable; sign() refreshes the day, and when an award remains, every DJ_13 entry grants
        // its ar_num before today's awards are marked taken.
        var dt = (DateTime.Parse(vo.startDate));
        var edt = dt.AddDays(vo.days);
        var now = TimeGeter.getNow();
        if (dt < now && now < edt)
        {
            this.dailyLR4ACT4.sign();
            if (this.dailyLR4ACT4.todayAwardsSurplusAwards() > 0)
            {
                foreach (var ar in vo.aRewards)
                {
                    if (ar.ar_objId.Equals("DJ_13"))
                    {
                        su_item.receiveItem(ar.ar_objId, ar.ar_num, false);
                        cbc.voPlayerChange.c_items.Add(new Vo_EntyItem(ar.ar_objId, ar.ar_num));
                    }
                }
                this.dailyLR4ACT4.try2ReceiveTodayAwards_All();
            }
        }
    }
    // ACT_4
    private void a_showACT_4(Vo_Activity vo)
    {
        // Before start the activity shows Type_4; inside the window it is claimable while today's
        // award remains, otherwise a countdown to the next midnight is shown unless that midnight
        // is on or after the end's date, in which case the activity hides.
        var dt = (DateTime.Parse(vo.startDate));
        var edt = dt.AddDays(vo.days);
        var now = TimeGeter.getNow();

        if (now < edt)
        {
            vo.show = true;
            if (now < dt)
            {
                vo.status = Vo_Activity.EnumStatus.Type_4;
                vo.award = true;
                vo.canAward = false;
            }
            else
            {
                this.dailyLR4ACT4.sign();
                if (this.dailyLR4ACT4.todayAwardsSurplusAwards() > 0)
                {
                    vo.award = false;
                    vo.canAward = true;
                    vo.status = Vo_Activity.EnumStatus.Type_3;
                }
                else
                {
                    vo.award = true;
                    vo.canAward = false;
                    var edtMin = edt.Date;
                    var nowAdd1Min = now.AddDays(1).Date;
                    // Example: at 15:30 on day 3 of a window ending at 09:00 on day 5, tomorrow's
                    // date (day 4) is before day 5, so a countdown of 8.5 hours to midnight is
                    // shown; on day 4 tomorrow equals day 5 and the activity hides.
                    if (nowAdd1Min >= edtMin)
                    {
                        vo.show = false;
                        vo.activating = false;
                    }
                    else
                    {
                        vo.status = Vo_Activity.EnumStatus.Type_2;
                        var cdi = (int)((nowAdd1Min.ToFileTime() - now.ToFileTime()) / CD_Activity.tSecond);
                        Clock.getInstance().addActivityCD(vo.id, new CD_Activity(Clock.getInstance().getGMTTime() + cdi, vo.id));
                    }
                }
            }
        }
        else
        {
            vo.show = false;
            vo.activating = false;
            vo.award = true;
            vo.canAward = false;
        }
    }

    #endregion

    // 作弊通道
    public Vo_CallBackChange cheat_Submit(string str)
    {
        // The text is split on R.colon, the part after it is parsed as an int, and the part before
        // it picks the command; a parse failure is logged and leaves num at 0, which for gem
        // empties the DJ_13 stock and for novice resets the count.
        var cbc = new Vo_CallBackChange();
        if (str.Contains(R.colon))
        {
            var strList = System.Text.RegularExpressions.Regex.Split(str, R.colon);
            int num = 0;
            try { num = int.Parse(strList[1].Trim()); }
            catch (Exception e) { Logcat.Log(e); }
            Logcat.Log(num);
            switch (strList[0])
            {
                case "gold":
                    // Zero or negative values go to useGold with the sign flipped, so 0 calls
                    // useGold(0).
                    if (num > 0) { su_player.addGold(num, true); }
                    else { su_player.useGold(-1 * num, true); }
                    break;
                case "gem":
                    if (num > 0) { su_item.receiveItem("DJ_13", num, true); }
                    else if (num < 0) { su_item.useOrSellItem("DJ_13", -1 * num, true); }
                    else// 清空
                    {
                        // With num 0 the player's whole DJ_13 count is spent, if the player owns
                        // any.
                        var item = su_player.getPlayer().getOwnItem("DJ_13");
                        if (item != null) { su_item.useOrSellItem("DJ_13", item.count, true); }
                    }
                    break;
                case "novice":
                    // 0 passes the negated current count; any other value is passed as given.
                    if (num == 0) { su_player.setCompleteTrackTimes(-1 * su_player.getCompleteTrackTimes(), true); }
                    else { su_player.setCompleteTrackTimes(num, true); }
                    break;
                case "strong":
                    if (num > 0)// time
                    {
                        // Starts or replaces a DJ_5 countdown lasting num units of Clock.tSecond
                        // and shows the shield effect straight away.
                        Clock.getInstance().addItemCD("DJ_5", new CD_UseDJ(Clock.getInstance().getGMTTime() + num * Clock.tSecond, "DJ_5"));
                        PropertyController.Instance.ShowPropertyEffect(new Vo_ItemEffect(this.f_getItem("DJ_5")));
                    }
                    break;
                case "speed":
                    if (num >= 0) { CPlayer.Instance.ChangeCurSpeed(num); }
                    break;
                case "pay":
                    // Routed through pay_success, so it also counts as a payment and can trigger
                    // first-payment bookkeeping.
                    if (num >= 0) { instance.pay_success(num); }
                    break;
                case "clear":
                    break;
                default:
                    break;
            }
        }
        cbc.voPlayerInfo = su_player.getPlayer();
        return cbc;
    }

    // 获取出现时间
    private string ca_getTimeRecord()
    {
        // null means nothing has been shown yet, which ca_canShow treats as allowed.
        if (!UnityEngine.PlayerPrefs.HasKey(key_ca_showTimeRecord)) { return null; }
        return UnityEngine.PlayerPrefs.GetString(key_ca_showTimeRecord);
    }
    private void ca_putTimeRecord(DateTime dateTime) { UnityEngine.PlayerPrefs.SetString(key_ca_showTimeRecord, dateTime.ToString()); }
    // 是否已经出现過
    private bool ca_canShow(DateTime startDateTime)
    {
        // Returns false when the last show lies strictly between startDateTime and seven days
        // later; otherwise records now and returns true, so one show per weekly window. Example:
        // start Tuesday 02:00, last show Wednesday 10:00 of that week, so false until next week's
        // start.
        var ndt = startDateTime.AddDays(7);
        var rtString = ca_getTimeRecord();
        if (rtString != null)
        {
            var rt = DateTime.Parse(rtString);
            if (startDateTime < rt && rt < ndt) { return false; }
        }
        else
        {

        }
        ca_putTimeRecord(TimeGeter.getNow());
        return true;
    }

    /// <summary>
    /// Builds Tuesday 02:00 of the current Sunday-based week; DayOfWeek runs Sunday 0 to Saturday
    /// 6, so Thursday (4) moves back two days and Sunday (0) moves forward two days to the coming
    /// Tuesday.
    /// </summary>
    private DateTime ca_thisCATime()
    {
        var dt = TimeGeter.getNow();
        var wknow = TimeGeter.getNow().Date;
        DayOfWeek dw = DayOfWeek.Tuesday;
        if (dt.DayOfWeek > dw)
        {
            wknow = wknow.AddDays(-1 * Math.Abs(((int)(dw)) - ((int)(dt.DayOfWeek))));
        }
        else if (dt.DayOfWeek < dw)
        {
            wknow = wknow.AddDays(Math.Abs(((int)(dw)) - ((int)(dt.DayOfWeek))));
        }
        wknow = wknow.AddHours(2);
        return wknow;
    }
    public bool ca_show()
    {
        // Moves back a week when now is before this week's Tuesday 02:00, so the check uses the
        // latest Tuesday 02:00 at or before now: Monday gives last week's Tuesday, Tuesday 01:00
        // also does, Tuesday 03:00 uses today.
        var dow = TimeGeter.getNow().DayOfWeek;
        var wknow = ca_thisCATime();
        if (dow < DayOfWeek.Tuesday) { wknow = wknow.AddDays(-7); }
        else if (dow == DayOfWeek.Tuesday)
        {
            if (TimeGeter.getNow().Hour < 2) { wknow = wknow.AddDays(-7); }
        }
        return ca_canShow(wknow);
    }
    public TimeSpan ca_caTime()
    {
        // Moves forward a week when now is at or after this week's Tuesday 02:00, giving the next
        // Tuesday 02:00; from Wednesday 10:00 the result is 6 days 16 hours.
        var dow = TimeGeter.getNow().DayOfWeek;
        var wknow = ca_thisCATime();
        if (dow > DayOfWeek.Tuesday) { wknow = wknow.AddDays(7); }
        else if (dow == DayOfWeek.Tuesday)
        {
            if (TimeGeter.getNow().Hour >= 2)
            {
                wknow = wknow.AddDays(7);
            }
        }
        return wknow - TimeGeter.getNow();
    }

    #region 道具加成

    private float propsTimeCoefficient()
    {
        // Factors multiply: role 0.1, level 0.05 and vehicle 0.2 give 1.1 × 1.05 × 1.2 = 1.386,
        // and an active DJ_4 doubles it to 2.772.
        float pTimeAdd = 1;
        Vo_Role role = su_role.getPlayerRole4C();
        if (role != null)
        {
            pTimeAdd *= 1 + role.propsBonus;

            // The level config from the factory is used directly, so a role level without a config
            // entry would stop this method.
            Vo_LevelConfig config = f_getLevelConfig4C(role.level);
            pTimeAdd *= 1 + config.propsBonus;
        }
        //-------<女神图鉴特性>-------
        //使用女神图鉴特性时，道具持续时间增益
        if (usingGoddess())
        {
            string gid = su_goddess.getCurrGId();
            if (gid != null)
            {
                Vo_Goddess vog = f_getGoddess4C(gid);
                pTimeAdd *= 1 + vog.propsBonus;
            }
        }
        //-------</女神图鉴特性>-------
        //使用V角色特性时，道具持续时间增益
        if (su_temData.usingVehicles())
        {
            Vo_EntyVehicles voev = su_vehicle.getPlayerV4C();
            if (voev != null)
            {
                Vo_Vehicles vov = Factory_Vehicles.instance.getVehicle(voev.id);
                if (vov != null)
                {
                    pTimeAdd *= 1 + vov.get_c_totalBonusProps(voev.level);
                }
            }
        }
        // DJ_4's doubling applies to every later timed item as long as its own countdown exists.
        if (Clock.getInstance().containItemCD("DJ_4"))
        {
            pTimeAdd *= 2;
        }
        return pTimeAdd;
    }
    #endregion

    private void collisionDJFTime(Vo_ItemEffect voie, int timeBonus, int itemTime)
    {
        // itemTime 0 uses the item's own actionTime; a non-zero value (such as the 2 crashedV
        // passes) replaces it, in units of Clock.tSecond.
        float actionTime = 0;
        if (itemTime == 0) { actionTime = voie.actionTime * Clock.tSecond; }
        else { /*不为0时则为复原时复用*/ actionTime = itemTime * Clock.tSecond; }

        //---角色增加道具使用时间---
        Vo_Role role = su_role.getPlayerRole4C();
        // Passive skills only take effect from openPSLevel and only add time to the item matching
        // passiveSkillId; DJ_22's passive is handled in collisionItemEffect instead.
        if (role != null && role.level >= role.openPSLevel && role.passiveSkillId != null && role.passiveSkillId.Length > 0)
        {
            switch (role.passiveSkillId)
            {
                case "DJ_1":
                case "DJ_2":
                case "DJ_3":
                case "DJ_5":
                case "DJ_23":
                    if (role.passiveSkillId.Equals(voie.id)) { actionTime += role.psAddTimes * Clock.tSecond; }
                    break;
                default:
                    break;
            }
        }
        // DJ_1 gets neither timeBonus nor the props coefficient: its 10 base units stay 10, while
        // another item with actionTime 10 and coefficient 1.386 lasts 13.86.
        if (!voie.id.Equals("DJ_1"))
        {
            actionTime += timeBonus * Clock.tSecond;
            actionTime *= propsTimeCoefficient();
        }
        // An item picked up while its countdown is running updates that countdown instead of
        // adding a second one.
        if (Clock.getInstance().containItemCD(voie.id))//--DJ持续时间切换--
        {
            Clock.getInstance().getItemCD(voie.id).updateAimTime(actionTime);
        }
        else
        {
            Clock.getInstance().addItemCD(voie.id, new CD_UseDJ(Clock.getInstance().getGMTTime() + actionTime, voie.id));
        }
        // A shield picked up while the current goddess is active also updates the goddess
        // countdown with the same time.
        if (voie.id.Equals("DJ_5"))//-----<护盾女神特性获得护盾，时间修正>-----
        {
            string gid = su_goddess.getCurrGId();
            if (gid != null && gid.Length > 0 && Clock.getInstance().containGoddessCD(gid))//光环女神在场则更新时间
            {
                Clock.getInstance().getGoddessCD(gid).updateAimTime(actionTime);
            }
        }
    }

    private void doubleDJTimeAffect()
    {
        // Ids are gathered first, and each countdown is fetched again by id before updateAimTime
        // is given its own remaining time.
        List<string> l = new List<string>();
        foreach (CountDown cd in Clock.getInstance().getAllItemCD())
        {
            l.Add(cd.objId);
        }
        foreach (string s in l)
        {
            Clock clock = Clock.getInstance();
            clock.getItemCD(s).updateAimTime(clock.getItemCD(s).remainingTime());
        }
        l = null;
        string gid = su_goddess.getCurrGId();
        if (gid != null && gid.Length > 0 && Clock.getInstance().containGoddessCD(gid))//光环女神在场则更新时间
        {
            Clock clock = Clock.getInstance();
            clock.getGoddessCD(gid).updateAimTime(clock.getGoddessCD(gid).remainingTime());
        }
    }

    private float goldCoefficient()
    {
        // Bonuses add: role 0.1 + level 0.05 + vehicle 0.2 = 0.35, and an active DJ_3 doubles the
        // total to 0.7.
        float gAdd = 0;
        Vo_Role role = su_role.getPlayerRole4C();
        if (role != null)
        {
            gAdd += role.goldBonus;

            Vo_LevelConfig config = f_getLevelConfig4C(role.level);
            gAdd += config.goldBonus;
        }
        if (su_temData.usingVehicles())//使用V角色特性时
        {
            Vo_EntyVehicles voev = su_vehicle.getPlayerV4C();
            if (voev != null)
            {
                Vo_Vehicles vov = Factory_Vehicles.instance.getVehicle(voev.id);
                if (vov != null)
                {
                    gAdd += vov.get_c_totalGoldBonus(voev.level);
                    // Also records the vehicle's share in the temporary data on each call.
                    su_temData.setGoldAddition_v(vov.get_c_totalGoldBonus(voev.level));
                }
            }
        }
        //--<女神图鉴特性>--
        if (usingGoddess())//使用女神图鉴特性时
        {
            string gid = su_goddess.getCurrGId();
            if (gid != null)
            {
                Vo_Goddess vog = f_getGoddess(gid);
                gAdd += vog.goldBonus;
            }
        }
        if (Clock.getInstance().containItemCD("DJ_3"))
        {
            gAdd *= 2;
        }
        return gAdd;
    }

    private void collisionDJ12(Vo_ItemEffect voie, int multiplier)
    {
        // bonus = multiplier × coefficient; each coin adds 1 + bonus gold and scores × (1 +
        // bonus). With DJ_4 (2) and coefficient 0.35: 1.7 gold and 10 points become 17. With
        // coefficient 0 the pickup gives exactly 1 gold.
        float gold_bonus = 1;
        gold_bonus *= multiplier;
        gold_bonus *= goldCoefficient();
        su_temData.setGold(1 * (1 + gold_bonus));
        td_setScore(voie.scores * (1f + gold_bonus));
    }

    private void collisionItem(Vo_ItemEffect voie, int itemTime)
    {
        // DJ_4 doubles pickups through the multiplier as well as lengthening timed items.
        int multiplier = 1;
        if (Clock.getInstance().containItemCD("DJ_4")) { multiplier *= 2; }
        // itemTime 0 marks a real pickup, which counts into the run's obtained items and score; a
        // non-zero itemTime applies only the effect.
        if (itemTime == 0)
        {
            // Gems count multiplier × c_collisionGem per pickup, so c_collisionGem 1 under DJ_4
            // records 2.
            if (voie.id.Equals("DJ_13")) { su_temData.obtainItem(voie.id, multiplier * f_getConstLoad4C().c_collisionGem); }
            else { su_temData.obtainItem(voie.id, multiplier); }

            // Coins are scored inside collisionDJ12 with the gold bonus applied, so they are
            // skipped here.
            if (!voie.id.Equals("DJ_12"))
            {
                td_setScore(voie.scores * multiplier);
            }
        }
        collisionItemEffect(voie, multiplier, itemTime);
    }

    private void collisionItemEffect(Vo_ItemEffect voie, int multiplier, int itemTime)
    {
        //-----<focus>-----
        switch (voie.id)
        {
            // DJ_2 to DJ_5 each set their road flag, start their timer and, outside the novice
            // stage "99999", replace the queued roads with that item's special road; DJ_1 sets its
            // flag and timer, and useItem_DJ1 inserts its road.
            case "DJ_1"://超能血清
                r_setDJ_1Use(true);
                collisionDJFTime(voie, 0, itemTime);
                break;
            case "DJ_2"://磁力源
                r_setDJ_2Use(true);
                collisionDJFTime(voie, 0, itemTime);
                if (!su_stage.getRPlayerStage().Equals("99999"))
                {
                    su_road.clearRoadList();
                    su_road.addRoad("RT_1_2");
                }
                break;
            case "DJ_3"://双倍金币
                r_setDJ_3Use(true);
                collisionDJFTime(voie, 0, itemTime);
                if (!su_stage.getRPlayerStage().Equals("99999"))
                {
                    su_road.clearRoadList();
                    su_road.addRoad("RT_1_3");
                }
                break;
            case "DJ_4":
                // The existing countdowns are updated before DJ_4's own countdown is started or
                // updated.
                r_setDJ_4Use(true);
                doubleDJTimeAffect();
                collisionDJFTime(voie, 0, itemTime);
                if (!su_stage.getRPlayerStage().Equals("99999"))
                {
                    su_road.clearRoadList();
                    su_road.addRoad("RT_1_4");
                }
                break;
            case "DJ_5":
                // Restored or granted shields (itemTime non-zero) skip the road flag and special
                // road and only set the timer.
                if (itemTime == 0)
                {
                    r_setDJ_5Use(true);
                    if (!su_stage.getRPlayerStage().Equals("99999"))
                    {
                        su_road.clearRoadList();
                        su_road.addRoad("RT_1_5");
                    }
                }
                collisionDJFTime(voie, 0, itemTime);
                break;
            case "DJ_6":
                break;
            case "DJ_12":
                collisionDJ12(voie, multiplier);
                break;
            case "DJ_7":
            case "DJ_14":
            case "DJ_15":
                // These go straight into the inventory rather than into the run's obtained items,
                // which is why td_settlement only reports DJ_7.
                su_item.receiveItem(voie.id, 1, false);
                break;
            case "DJ_22"://金币光环-增加持有的游戏币
                // Force starts at the item's force, gains psForce when the role's passive skill is
                // DJ_22, then is multiplied: 1 + 1 under DJ_4 gives 4.
                int force_bonus = voie.force;
                //角色加成
                Vo_Role role = su_role.getPlayerRole4C();
                if (role != null && role.level >= role.openPSLevel && role.passiveSkillId != null && role.passiveSkillId.Length > 0)
                {
                    if (role.passiveSkillId.Equals(voie.id)) { force_bonus += role.psForce; }
                }
                force_bonus *= multiplier;
                su_temData.setForce(force_bonus);
                break;
            case "DJ_23":
                su_temData.setGold(voie.gold);
                break;
            // These ids have no effect at pickup beyond what collisionItem records.
            case "DJ_13":
            case "DJ_8":
            case "DJ_9":
            case "DJ_10":
            case "DJ_11":
            case "DJ_16":
            case "DJ_17":
            case "DJ_18":
            case "DJ_19":
            case "DJ_20":
            case "DJ_21":
            case "DJ_24":
            case "DJ_25":
            case "DJ_26":
            case "DJ_27":
            default:
                break;
        }
        //-----</focus>-----
    }

    /// <summary>
    /// 检查是否正在使用女神
    /// </summary>
    /// <returns></returns>
    private bool usingGoddess()
    {
        // A goddess counts as in use only while the current goddess id has a running countdown in
        // Clock.
        string gid = su_goddess.getCurrGId();
        if (gid != null && gid.Length > 0 && Clock.getInstance().containGoddessCD(gid))//光环女神在场则更新时间
        {
            return true;
        }
        return false;
    }

    #region 撞击障碍-撞击只产生效果，动作由客户端执行（如汽车甩下主角）
    //重置高分收集
    public void c_try2SetAllBatterScore()
    {
        // Applies every queued score in order through td_setScore, then empties the queue.
        for (int i = 0; i < scorePool4Batter.Count; i++)
        {
            td_setScore(scorePool4Batter[i]);
        }
        scorePool4Batter.Clear();
    }
    //限时批处理
    public Vo_TemporaryData c_try2SetBatterScore()
    {
        // Applies at most the oldest queued score per call, so a caller can spread combo scores
        // over time; the run data is returned either way.
        if (scorePool4Batter.Count > 0)
        {
            td_setScore(scorePool4Batter[0]);
            scorePool4Batter.RemoveAt(0);
            return su_temData.getVoTD();
        }
        else
        {
            return su_temData.getVoTD();
        }
    }

    private void checkBatter(Vo_Obstacle voo, float scoreC, ref Vo_CallBackChange cbc)
    {
        // The combo multiplier from resetBatter is applied to the queued score, not applied
        // immediately.
        int batterC = resetBatter(ref cbc);
        addScoreAfterBatter(voo, batterC, scoreC);
    }

    private int resetBatter(ref Vo_CallBackChange cbc)
    {
        // The multiplier is 2 when the combo continues and 1 when it restarts; the combo task, the
        // maximum-combo task and the DJ_20 check all run on the new count.
        int batterMultiplier = 1;
        su_temData.setIsBatter(true);
        task_tasknShow(ref cbc, "operationalTasks", "batterTotal");
        bool comboContinues = su_temData.isBatter();
        // comboContinues is read after setIsBatter(true) and the task check, so it reflects what
        // su_temData.isBatter() reports at that point.
        if (comboContinues)
        {
            su_temData.setBatter(1);
            batterMultiplier *= 2;
        }
        else { su_temData.setBatter(-1 * su_temData.getBatter() + 1); }
        task_tasknShow(ref cbc, "operationalTasks", "maxBatter");
        sgd_use_dj20(su_temData.getBatter(), ref cbc);
        su_temData.resetBatterTime();
        return batterMultiplier;
    }

    private int setBatter0()
    {
        su_temData.setBatter(-1 * su_temData.getBatter());
        su_temData.resetBatterTime();
        return 0;
    }

    private void addScoreAfterBatter(Vo_Obstacle voo, int batterC, float scoreC)
    {
        // Queued score = s_Crash × combo multiplier × score coefficient, e.g. 100 × 2 × 1.2 = 240;
        // td_setScore adds the role and level bonus when it is applied.
        scorePool4Batter.Add(voo.s_Crash * batterC * scoreC);
    }

    /// <summary>
    /// 角色与物体碰撞后的所有效果 -startGame
    /// </summary>
    /// <param name="objectId"></param>
    /// <param name="degree"></param>
    /// <param name="hitRoad"></param>
    /// <param name="o_speed"></param>
    /// <returns></returns>
    public Vo_CallBackChange c_objectCollision(string objectId, string degree, bool hitRoad, float o_speed)
    {
        // Per-hit flags are cleared first so values from the previous hit do not carry into this
        // result.
        su_temData.setIsBatter(false);
        su_temData.setFirstAppear(false);
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        // "CNone" returns null rather than an empty result, so callers have to handle null.
        if (degree.Equals("CNone")) { return null; }
        if (objectId == null && (!hitRoad)) { return cbc; }
        // A null object with hitRoad set is a road hit and returns its own result without the
        // shared tail below.
        if (objectId == null && hitRoad)
        {
            collision_Road(degree, ref cbc, objectId);
            return cbc;
        }
        // DJ_19's bonus lifts crash scores, e.g. 0.5 gives a coefficient of 1.5.
        float scoreCoeff = 1 + su_sgd.scoreBonus_DJ_19();
        // Ids are matched with Contains in this order, and YD_ objects take the reverse or forward
        // path depending on the sign of o_speed.
        if (objectId.Contains("YD_") && o_speed < 0)
        {
            collision_YD_R(objectId, degree, ref cbc, scoreCoeff);
        }
        else if (objectId.Contains("JZ_") || (objectId.Contains("YD_") && o_speed >= 0))
        {
            collision_JZ_YD_F(objectId, degree, ref cbc, scoreCoeff);
        }
        else if (objectId.Contains("LZ_"))
        {
            collision_LZ(objectId, degree, ref cbc, scoreCoeff);
        }
        else if (objectId.Contains("DJ_"))
        {
            collision_DJ(objectId, ref cbc);
        }
        else if (objectId.Contains("ZD_"))
        {
            collision_ZD();
        }
        else if (objectId.Contains("CS_"))
        {
            //速度调整
            collision_CS(ref cbc);
        }
        else
        { }
        //其他
        specialInEndless(ref cbc, objectId);
        // Runs after specialInEndless so novice-stage hits can still mark the object to disappear.
        specialInNovice(degree, ref cbc);
        cbc.voPlayerInfo = su_player.getPlayerBase();
        cbc.voPlayerInfo.recentStage = su_stage.getRPlayerStage();
        cbc.result = su_temData.getVoTD4C();
        cbc.stage = su_stage.getCurrStageInfo();
        // Death or arrest clears all countdowns and visual effects before the result goes back.
        if (cbc.result.roleStatus.Equals("arrested") || cbc.result.roleStatus.Equals("death"))
        {
            deathEffect();
        }
        return cbc;
    }
    private void collision_CS(ref Vo_CallBackChange cbc)
    {
        // The speed entry is looked up by the current stage and the number of roads so far, both
        // as strings.
        Vo_RoadSpeedItem temp = su_roadSpeed.getRoadSpeedItem(su_stage.getRPlayerStage(), su_road.r_c_get_num_totalRoad().ToString());
        if (temp != null)
        {
            cbc.c_speed = temp.speed;//通用策划工具/变速.xlsx
            Logcat.LogWarning("change speed:" + cbc.c_speed);
        }
    }
    //撞击主角后的效果-用于特殊引导
    private void specialInNovice(string degree, ref Vo_CallBackChange cbc)
    {
        // In the novice stage a Hit makes the obstacle disappear instead of hurting the player.
        if (su_stage.getRPlayerStage().Equals("99999") && degree.Equals("Hit"))
        {
            cbc.o_Disappear = 1;//消失
        }
    }

    private void deathEffect()
    {
        // Countdowns are removed before the visuals are hidden.
        Clock.getInstance().removeAllGoddessCD();
        Clock.getInstance().removeAllItemCD();
        ie_removeItemEffects();
    }

    private void collision_DJ(string objectId, ref Vo_CallBackChange cbc)
    {
        // The cached item data is used, and itemTime 0 makes this a real pickup; the effect is
        // added to the result for the client to play.
        Vo_Item temp = f_getItem4C(objectId);
        Vo_ItemEffect voie = new Vo_ItemEffect(temp);
        collisionItem(voie, 0);
        cbc.itemEffectChange.Add(voie);
    }

    private void collision_Road(string degree, ref Vo_CallBackChange cbc, string objectId)
    {
        // While invincible a road hit does nothing; a Flip costs one force, then the vehicle, then
        // leads to arrest; other degrees do nothing.
        if (ie_invincible()) { }
        else if (degree.Equals("Flip"))
        {
            if (su_temData.getForce() > 0)
            {
                su_temData.setForce(-1);
                cbc.voPlayerChange.c_force = -1;
            }
            else if (su_temData.usingVehicles())
            {
                crashedV(ref cbc);
                // Losing the vehicle starts a cooldown of interval_V units of Clock.tSecond,
                // during which v_useVehicle and v_useVehicle_start refuse, and the maximum force
                // is reset.
                float cdiTime = f_getConstLoad4C().interval_V * Clock.tSecond;
                Clock.getInstance().addI_V_CD(new CD_Interval_V(Clock.getInstance().getGMTTime() + cdiTime));
                su_temData.resetForceMax(td_getForceMax());
            }
            else { su_temData.setRoleStatus("arrested"); }
        }
        else { }

        specialInEndless(ref cbc, objectId);
        cbc.voPlayerInfo = su_player.getPlayerBase();
        cbc.voPlayerInfo.recentStage = su_stage.getRPlayerStage();
        cbc.result = su_temData.getVoTD4C();
    }

    private void crashedV(ref Vo_CallBackChange cbc)
    {
        // The vehicle leaves before the crash rewards are applied.
        su_temData.changeUsingVehicles(false);
        Vo_EntyVehicles voev = su_vehicle.getPlayerV4C();
        if (voev != null)
        {
            // ZJ_9 leaves a shield behind; itemTime 2 makes collisionDJFTime start from 2 units of
            // Clock.tSecond instead of the item's own time, without the road change of a real
            // pickup.
            if (voev.id.Equals("ZJ_9"))
            {
                Vo_Item item = f_getItem4C("DJ_5");
                Vo_ItemEffect voie = new Vo_ItemEffect(item);
                collisionItem(voie, 2);
                cbc.itemEffectChange.Add(voie);
            }
            else if (voev.id.Equals("ZJ_8") || voev.id.Equals("ZJ_13"))
            {
                // ZJ_8 and ZJ_13 only send a DJ_26 effect to the client; no countdown is started.
                Vo_Item item = f_getItem4C("DJ_26");
                Vo_ItemEffect voie = new Vo_ItemEffect(item);
                cbc.itemEffectChange.Add(voie);
            }
        }
    }

    private void specialInEndless(ref Vo_CallBackChange cbc, string objectId)
    {
        // The novice stage "99999" and stage "-1" skip first-sighting and victory handling; the
        // collided id is still recorded for every stage, including null.
        string recentStageId = su_stage.getRPlayerStage();
        if (recentStageId.Equals("99999")) { }
        else if (recentStageId.Equals("-1")) { }
        else
        {
            // The first time an object is met, the run data is flagged so the client can show its
            // story popup, and the id is stored so it happens once.
            if (objectId != null && objectId.Length > 0 && !su_item.firstAppear(objectId))
            {
                //剧情类事件弹框
                su_temData.setFirstAppear(true);
                su_item.putFirstAppear(objectId);
            }
            // In stage "0" being caught or killed still ends with a victory screen.
            if (recentStageId.Equals("0"))
            {
                if (su_temData.getRoleStatus().Equals("arrested") || su_temData.getRoleStatus().Equals("death"))
                {
                    su_temData.changeVictory(true);//修改结算面板为胜利样式
                }
            }
        }
        su_temData.setCollisionObjId(objectId);
    }

    /// <summary>
    /// Reverse-moving YD_ obstacles: while invincible, stomps feed the combo and other contacts
    /// remove and score the obstacle; in a vehicle other contacts wreck the vehicle; on foot a Hit
    /// kills, other contacts cost force or lead to arrest.
    /// </summary>
    private void collision_YD_R(string objectId, string degree, ref Vo_CallBackChange cbc, float scoreC)
    {
        Vo_Obstacle voo = f_getObstacle4C(objectId);
        if (ie_invincible())
        {
            if (degree.Equals("SteppedBack"))
            {
                su_temData.setTimes_stampede(1);
                task_tasknShow(ref cbc, "operationalTasks", "stampede");
                // Stomp scores pass 1 instead of the DJ_19 coefficient, so only crash scores use
                // it.
                checkBatter(voo, 1f, ref cbc);
            }
            else
            {
                cbc.o_Disappear = 1;
                td_setScore(voo.s_Crash * scoreC);
            }
        }
        else if (su_temData.usingVehicles())
        {
            if (degree.Equals("SteppedBack"))
            {
                su_temData.setTimes_stampede(1);
                task_tasknShow(ref cbc, "operationalTasks", "stampede");
                checkBatter(voo, 1f, ref cbc);
            }
            else
            {
                crashedV(ref cbc);
                float cdiTime = f_getConstLoad4C().interval_V * Clock.tSecond;
                Clock.getInstance().addI_V_CD(new CD_Interval_V(Clock.getInstance().getGMTTime() + cdiTime));
                su_temData.resetForceMax(td_getForceMax());
                td_setScore(voo.s_Crash * scoreC);
                cbc.o_Disappear = 1;
            }
        }
        else if (degree.Equals("SteppedBack"))
        {
            su_temData.setTimes_stampede(1);
            task_tasknShow(ref cbc, "operationalTasks", "stampede");
            checkBatter(voo, 1f, ref cbc);
        }
        else if (degree.Equals("Hit"))
        {
            su_temData.setRoleStatus("death");
        }
        else
        {
            if (su_temData.getForce() > 0)
            {
                su_temData.setForce(-1);
                cbc.voPlayerChange.c_force = -1;
            }
            else { su_temData.setRoleStatus("arrested"); }
        }
    }
    /// <summary>
    /// Same as the reverse path except on foot: a Flip costs force or leads to arrest, and any
    /// other non-stomp contact leads straight to arrest rather than death.
    /// </summary>
    private void collision_JZ_YD_F(string objectId, string degree, ref Vo_CallBackChange cbc, float scoreC)
    {
        Vo_Obstacle voo = f_getObstacle4C(objectId);
        if (ie_invincible())
        {
            if (degree.Equals("SteppedBack"))
            {
                su_temData.setTimes_stampede(1);
                task_tasknShow(ref cbc, "operationalTasks", "stampede");
                checkBatter(voo, 1f, ref cbc);
            }
            else
            {
                cbc.o_Disappear = 1;
                td_setScore(voo.s_Crash * scoreC);
            }
        }
        else if (su_temData.usingVehicles())
        {
            if (degree.Equals("SteppedBack"))
            {
                su_temData.setTimes_stampede(1);
                task_tasknShow(ref cbc, "operationalTasks", "stampede");
                checkBatter(voo, 1f, ref cbc);
            }
            else
            {
                crashedV(ref cbc);
                float cdiTime = f_getConstLoad4C().interval_V * Clock.tSecond;
                Clock.getInstance().addI_V_CD(new CD_Interval_V(Clock.getInstance().getGMTTime() + cdiTime));
                su_temData.resetForceMax(td_getForceMax());
                td_setScore(voo.s_Crash * scoreC);
                cbc.o_Disappear = 1;
            }
        }
        else if (degree.Equals("SteppedBack"))
        {
            su_temData.setTimes_stampede(1);
            task_tasknShow(ref cbc, "operationalTasks", "stampede");
            checkBatter(voo, 1f, ref cbc);
        }
        else if (degree.Equals("Flip"))
        {
            if (su_temData.getForce() > 0)
            {
                su_temData.setForce(-1);
                cbc.voPlayerChange.c_force = -1;
            }
            else { su_temData.setRoleStatus("arrested"); }
        }
        else
        {
            su_temData.setRoleStatus("arrested");
        }
    }
    /// <summary>
    /// Unlike the other obstacle paths, LZ_ obstacles pass the DJ_19 coefficient into the combo
    /// score.
    /// </summary>
    private void collision_LZ(string objectId, string degree, ref Vo_CallBackChange cbc, float scoreC)
    {
        Vo_Obstacle voo = f_getObstacle4C(objectId);
        if (ie_invincible())
        {
            // While invincible every contact scores through the combo; anything but SteppedBack
            // removes the obstacle, and Collide also counts toward its task.
            checkBatter(voo, scoreC, ref cbc);
            if (!degree.Equals("SteppedBack"))
            {
                if (degree.Equals("Collide"))
                {
                    su_temData.setTimes_collisionDO(1);
                    task_tasknShow(ref cbc, "operationalTasks", "collisionDO");
                }
                cbc.o_Disappear = 1;
            }
        }
        else if (degree.Equals("Flip"))
        {
            // On a Flip, force is spent first, then the vehicle is lost; either way the obstacle
            // is scored and removed, and with neither the player is arrested.
            if (su_temData.getForce() > 0)
            {
                checkBatter(voo, scoreC, ref cbc);
                su_temData.setForce(-1);
                cbc.voPlayerChange.c_force = -1;
                cbc.o_Disappear = 1;
            }
            else if (su_temData.usingVehicles())
            {
                crashedV(ref cbc);
                float cdiTime = f_getConstLoad4C().interval_V * Clock.tSecond;
                Clock.getInstance().addI_V_CD(new CD_Interval_V(Clock.getInstance().getGMTTime() + cdiTime));
                su_temData.resetForceMax(td_getForceMax());
                checkBatter(voo, scoreC, ref cbc);
                cbc.o_Disappear = 1;
            }
            else { su_temData.setRoleStatus("arrested"); }
        }
        else if (degree.Equals("Collide"))
        {
            su_temData.setTimes_collisionDO(1);
            task_tasknShow(ref cbc, "operationalTasks", "collisionDO");
            checkBatter(voo, scoreC, ref cbc);
            cbc.o_Disappear = 1;
        }
        else
        {
        }
    }
    private void collision_ZD()
    {
        // Reaching the end of the novice stage always gives three stars.
        if (su_stage.getRPlayerStage().Equals("99999")) { su_temData.setStar(3); }

        // The goal ends the run as a victory, dropping the vehicle and clearing all countdowns and
        // effects before the status returns to "default".
        su_temData.changeVictory(true);
        su_temData.changeUsingVehicles(false);
        Clock.getInstance().removeAllCD();
        ie_removeItemEffects();
        su_temData.setRoleStatus("default");
    }
    #endregion

    #region 签到
    /// <summary>
    /// 可签到(处理原签到)
    /// </summary>
    /// <returns></returns>
    public int da_sign()
    {
        // Returns whatever dailyAwards.sign() reports.
        return dailyAwards.sign();
    }
    /// <summary>
    /// 获取奖励
    /// </summary>
    /// <returns></returns>
    public int da_getSignConsecutiveDays()
    {
        return dailyAwards.getSignConsecutiveDays();
    }
    /// <summary>
    /// (领取并)获取奖励 -- 于0：00前（持续使用游戏的）用户
    /// </summary>
    /// <returns></returns>
    public Vo_CallBackChange da_getTodayAward()
    {
        // One free spin while today's award remains; after that each request becomes a paid spin
        // through useItem_DJ7_S.
        var cbc = new Vo_CallBackChange();
        int todayAwardsSurplusAwards = dailyAwards.todayAwardsSurplusAwards();
        if (todayAwardsSurplusAwards > 0)
        {
            ttp_lottery(ref cbc);
            dailyAwards.try2ReceiveTodayAwards();
        }
        else
        {
            useItem_DJ7_S(ref cbc);
        }
        return cbc;
    }
    /// <summary>
    /// 当月的签到
    /// </summary>
    /// <returns></returns>
    public List<Vo_DAInfo> da_getDailyAwards()
    {
        return dailyAwards.getDailyAwards();
    }
    /// <summary>
    /// 今日是否可获取奖励 -- 于0：00前（持续使用游戏的）用户
    /// </summary>
    /// <returns></returns>
    public int da_todayAwardsSurplusAwards()
    {
        return dailyAwards.todayAwardsSurplusAwards();
    }
    #endregion

    /// <summary>
    /// 常量表
    /// </summary>
    /// <returns></returns>
    public Vo_ConstLoad f_getConstLoad()
    {
        // Public getters hand out clones so callers cannot change the factory's data; the private
        // 4C variants return the shared object and have to be treated as read-only.
        return Factory_ConstLoad.instance.getCL().cloneVo();
    }

    private Vo_ConstLoad f_getConstLoad4C()
    {
        // Shared constant table, read on hot paths such as collisions without cloning.
        return Factory_ConstLoad.instance.getCL();
    }

    /// <summary>
    /// 界面数据
    /// </summary>
    /// <returns></returns>
    public Vo_UIData f_getUIData()
    {
        return Factory_UIData.instance.vo.cloneVo();
    }

    private List<Vo_Item> getF_Items()
    {
        // These accessors return null when their unit is not assigned yet.
        if (su_item == null) { return null; }
        return su_item.getAllItems();
    }

    public Vo_Item f_getItem(string id)
    {
        if (su_item == null) { return null; }
        return su_item.getItem(id);
    }

    // 高频调用的Storage方法应放入缓存中（避免桌面滑道创建，SGD，道具等频繁执行数据factory方法）
    private Vo_Item f_getItem4C(string id)
    {
        if (su_item == null) { return null; }
        return su_item.getItem4C(id);
    }

    public Vo_Role f_getRole(string id)
    {
        if (su_role == null) { return null; }
        // Ids shorter than two characters return null without a lookup.
        if (id == null || id.Length < 2) { return null; }
        return su_role.getRole(id);
    }

    private List<Vo_Role> getF_Roles()
    {
        if (su_role == null) { return null; }
        return su_role.getRoles();
    }

    public Vo_Vehicles f_getVehicle(string id)
    {
        if (su_vehicle == null) { return null; }
        if (id == null || id.Length < 2) { return null; }
        return su_vehicle.getVehicle(id);
    }

    private List<Vo_Vehicles> getF_Vehicles()
    {
        if (su_vehicle == null) { return null; }
        return su_vehicle.getVehicles();
    }

    /// <summary>
    /// 获取添加障碍后
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private Vo_Obstacle f_getObstacle4C(string id)
    {
        // Returns the factory object without cloning.
        Vo_Obstacle vooC = Factory_Obstacle.instance.getObstacle(id);
        return vooC;
    }

    private List<Vo_Goddess> getF_Goddesses()
    {
        if (su_goddess == null) { return null; }
        return su_goddess.getUGs();
    }

    public Vo_Goddess f_getGoddess(string id)
    {
        if (su_goddess == null) { return null; }
        return su_goddess.getUG(id);
    }

    private Vo_Goddess f_getGoddess4C(string id)
    {
        if (su_goddess == null) { return null; }
        return su_goddess.getUG4C(id);
    }

    public Vo_LevelConfig f_getLevelConfig(int level)
    {
        Vo_LevelConfig vo = Factory_LevelConfig.instance.getLevelConfig(level);
        // A missing level returns null; otherwise a clone.
        if (vo == null) { return vo; }
        Vo_LevelConfig vov = vo.cloneVo();
        return vov;
    }

    private Vo_LevelConfig f_getLevelConfig4C(int level)
    {
        return Factory_LevelConfig.instance.getLevelConfig(level);
    }

    public Vo_Stage f_getStage(string stageId)
    {
        if (su_stage == null) { return null; }
        // The novice stage "99999" comes from its own source.
        if (stageId.Equals("99999")) { return su_stage.getStageNovice(); }//add novice stage
        return su_stage.getStage(stageId);
    }

    public Vo_TaskN f_getTaskN(string id)
    {
        if (su_taskN != null) { return su_taskN.getVoTaskN(id); }
        return null;
    }

    private Vo_TaskN f_getTaskN4C(string id)
    {
        return Factory_TaskN.instance.getVo(id);
    }

    /// <summary>
    /// 假如为空返回null
    /// </summary>
    /// <param name="nt_id"></param>
    /// <returns></returns>
    public Vo_NoviceTrigger f_getNoviceTrigger(string nt_id)
    {
        if (su_noviceTrigger == null) { return null; }
        return su_noviceTrigger.getNoviceTrigger(nt_id);
    }

    public Vo_Resurrection f_getResurrection(int times)
    {
        if (su_resurrection == null) { return null; }
        return su_resurrection.getResurrection(times);
    }

    private List<Vo_Resurrection> f_getResurrections()
    {
        if (su_resurrection == null) { return null; }
        return su_resurrection.getResurrections();
    }

    public Vo_SocialRewards f_getSocialReward(string type, string platform)
    {
        if (su_socialReward == null) { return null; }
        return su_socialReward.getSocialReward(type, platform);
    }

    public Vo_Pay f_getPay(string id)
    {
        // Both overloads clone the pay entry or return null when it does not exist.
        Vo_Pay vo = Factory_Pay.instance.getPay(id);
        if (vo == null) { return null; }
        return vo.cloneVo();
    }

    public Vo_Pay f_getPay(int waresIndex)
    {
        Vo_Pay vo = Factory_Pay.instance.getPay(waresIndex);
        if (vo == null) { return null; }
        return vo.cloneVo();
    }

    public List<Vo_Pay> getF_Pays()
    {
        // Every pay entry is cloned so screens can change their copy.
        var vo = new List<Vo_Pay>();
        var list = Factory_Pay.instance.getList();
        foreach (var v in list)
        {
            vo.Add(v.cloneVo());
        }
        return vo;
    }

    public List<Vo_Pay> getF_Pays_Gold()
    {
        return getF_Pays_Part("DJ_12");
    }

    public List<Vo_Pay> getF_Pays_Gem()
    {
        // Each DJ_28 entry is inserted at the front in turn, so VIP packs lead the list in reverse
        // order: A, B become B, A, then the gem packs.
        var gems = getF_Pays_Part("DJ_13");
        var vipGems = getF_Pays_Part("DJ_28");
        foreach (var vipG in vipGems)
        {
            gems.Insert(0, vipG);
        }
        return gems;
    }
    public List<Vo_Pay> getF_Pays_other()
    {
        var vo = new List<Vo_Pay>();
        var list = Factory_Pay.instance.getList();
        foreach (var v in list)
        {
            // Everything that is not gold, gems or VIP goes to the "other" list.
            if (!v.buyItemId.Equals("DJ_12") && !v.buyItemId.Equals("DJ_13") && !v.buyItemId.Equals("DJ_28"))
            {
                vo.Add(v.cloneVo());
            }
        }
        return vo;
    }

    private List<Vo_Pay> getF_Pays_Part(string itemId)
    {
        // Clones of every pay entry whose buyItemId equals itemId, in factory order.
        var voList = new List<Vo_Pay>();
        var list = Factory_Pay.instance.getList();
        foreach (var v in list)
        {
            if (v.buyItemId.Equals(itemId))
            {
                voList.Add(v.cloneVo());
            }
        }
        return voList;
    }

    /// <summary>
    /// xyz
    /// </summary>
    /// <returns></returns>
    private Vo_Trigger getF_Trigger()
    {
        return Factory_Trigger.instance.getVoTrigger();
    }

    public string f_getTString(string key)
    {
        return Factory_TString.instance.getTString(key);
    }
    //----
    /// <summary>
    /// 获取一个添加障碍后
    /// </summary>
    /// <param name="id"></param>
    /// <param name="trigger"></param>
    /// <returns></returns>
    public Vo_Obstacle f_getObstacle(string id, int trigger)
    {
        // With trigger non-zero a new Vo_Trigger copied from the shared trigger is set on the
        // obstacle; f_getObstacle4C does not clone, so it is set on whatever object the factory
        // returned.
        Vo_Obstacle vooC = f_getObstacle4C(id);
        if (trigger != 0)
        {
            Vo_Trigger vot = new Vo_Trigger();
            vot.X = getF_Trigger().X;
            vot.Y = getF_Trigger().Y;
            vot.Z = getF_Trigger().Z;
            vooC.trigger = vot; vot = null;
        }
        return vooC;
    }

    /// <summary>
    /// buy the DJ_28
    /// </summary>
    /// <returns></returns>
    public Vo_CallBackChange vip_buyVIP()
    {
        // VIP is bought with gems through pack P_15; gem_buyStoreItem recognises its DJ_28 item
        // and sets the VIP date instead of adding items.
        Vo_Pay vo_pay = f_getPay("P_15");
        if (vo_pay != null) { return gem_buyStoreItem(vo_pay); }
        return new Vo_CallBackChange();
    }

    public Vo_Pay vip_getPay()
    {
        return f_getPay("P_15");
    }
    // 购买商品
    // 金币 -> m_w
    public Vo_CallBackChange gold_buyStoreItem(Vo_Pay vo)
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        // money is the gold price, truncated to int, and buyCount the quantity received.
        int glod = (int)vo.money;
        int number = vo.buyCount;
        if (su_player.enoughGold(glod))
        {
            su_player.useGold(glod, false);
            Vo_TaskN vo_TaskN = su_taskN.t_try2Done_PropsBuy(false, vo.buyItemId, number);
            if (vo_TaskN != null) { cbc.voPlayerChange.c_tasksChange.Add(vo_TaskN); }
            Vo_EntyItem voe_Item = su_item.receiveItem(vo.buyItemId, number, true);
            cbc.voPlayerInfo = su_player.getPlayer();
            cbc.voPlayerChange.c_items.Add(new Vo_EntyItem(voe_Item.itemId, voe_Item.count));
        }
        else
        {
            cbc.error.Add("exception_1");
            // The suggested pack is the one closest above the gold shortfall.
            cbc.voPay = pay_getClosestVo("DJ_12", glod - su_player.getGold());
        }
        return cbc;
    }
    // 钻石 -> m_kc
    public Vo_CallBackChange gem_buyStoreItem(Vo_Pay vo)
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        int gem = (int)vo.money;
        int number = vo.buyCount;
        // useOrSellItem decides affordability: when it returns false the purchase fails with
        // exception_9 and a pack suggestion.
        if (su_item.useOrSellItem("DJ_13", gem, false))
        {
            TG_Analysisor_android.td_OnPurchase("购买道具:" + vo.buyItemId, number, gem);
            cbc.voPlayerChange.c_items.Add(new Vo_EntyItem("DJ_13", -1 * gem));
            // Gold packs add gold, VIP sets the reward date, and all other ids become inventory
            // items.
            if (vo.buyItemId.Equals("DJ_12"))
            {
                su_player.addGold(number, false);
            }
            else if (vo.buyItemId.Equals("DJ_28"))
            {
                dailyVIPReward.setRewardDateTime();
            }
            else
            {
                Vo_EntyItem vee_Item = su_item.receiveItem(vo.buyItemId, number, false);
                cbc.voPlayerChange.c_items.Add(new Vo_EntyItem(vee_Item.itemId, vee_Item.count));
                if (vo.buyItemId == "DJ_13") { TG_Analysisor_android.td_onReward(number, "花钱购买" + vo.id); }
            }
            // Task progress counts one purchase regardless of quantity.
            Vo_TaskN vo_TaskN = su_taskN.t_try2Done_PropsBuy(false, vo.buyItemId, 1);
            if (vo_TaskN != null) { cbc.voPlayerChange.c_tasksChange.Add(vo_TaskN); }
            p_savePlayer();
        }
        else
        {
            cbc.error.Add("exception_9");
            cbc.voPay = pay_getClosestVo("DJ_13", gem - su_item.getGem());
        }
        cbc.voPlayerInfo = su_player.getPlayer();
        return cbc;
    }

    //返还本次的钱 -- 返还：1级优先金币  2级优先钻石
    void backNeedPay(int needpayGold, Vo_CallBackChange cbc)
    {
        // Gems needed = (price − gold) / gem2Gold + 1 with integer division: price 1000, gold 250,
        // gem2Gold 100 gives 7 + 1 = 8 gems.
        int needGem = (needpayGold - su_player.getPlayerBase().gold) / f_getConstLoad().gem2Gold + 1;
        int needGold = getNeedGold(needpayGold, needGem);
        cbc.voCondition.c_gold = needGold;
        cbc.voCondition.c_items.Add(new Vo_EntyItem("DJ_13", needGem));
    }

    int getNeedGold(int needpayGold, int needGem)
    {
        int needGold = 0;
        // The remainder after the gems' gold value, never below 0: 1000 − 8 × 100 = 200 gold.
        int gem2Gold = needGem * f_getConstLoad().gem2Gold;
        if ((needpayGold - gem2Gold) >= 0)
        {
            needGold = needpayGold - gem2Gold;
        }
        return needGold;
    }

    #region 道具

    public bool item_ownItem(string itemId, int count)
    {
        return su_item.enoughItem(itemId, count);
    }

    /// <summary>
    /// 隐藏道具对象
    /// </summary>
    /// <param name="itemId"></param>
    public void ie_hideItemEffect(string itemId)
    {
        // Hides only the client-side visuals; any countdown is left as it is.
        if (itemId == null || !itemId.Contains("DJ_"))
        {
            return;
        }
        switch (itemId)
        {
            case "DJ_1":
                // Ending DJ_1 also resets the maximum force and hides the speed effect.
                BloodController.Instance.DeactiveEffect();
                instance.td_resetForceMax();
                SpeedUpController.Instance.HideSpeedUpEffect();
                break;
            case "DJ_2":
                Magnet.Instance.DeactiveEffect();
                break;
            case "DJ_3":
                PropertyController.Instance.NotifyOnGetDoubleCoin(false);
                break;
            case "DJ_4":
                PropertyController.Instance.NotifyOnGetDoubleProperty(false);
                break;
            case "DJ_5":
                ShieldController.Instance.DeactiveEffect();
                break;
            case "DJ_6":
                break;
            case "DJ_20":
                ComboController.Instance.DeactiveEffect();
                break;
            case "DJ_23":
                break;
            case "DJ_25":
                Revive.Instance.DeactiveEffect();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 光环女神的"免疫"特性
    /// </summary>
    /// <returns></returns>
    private bool ie_invincible()
    {
        // A running goddess or any of the protective item timers makes the player ignore hits.
        if (usingGoddess() || ie_invincible_DJ()) { return true; }
        return false;
    }

    /// <summary>
    /// 护盾道具的"免撞击"特性
    /// </summary>
    /// <returns></returns>
    private bool ie_invincible_DJ()
    {
        // Only the presence of a countdown counts, not its remaining time.
        if (Clock.getInstance().getItemCD("DJ_5") != null) { return true; }//护盾
        if (Clock.getInstance().getItemCD("DJ_20") != null) { return true; }//暴走
        if (Clock.getInstance().getItemCD("DJ_1") != null) { return true; }//血清
        if (Clock.getInstance().getItemCD("DJ_25") != null) { return true; }//补血宝剂
        return false;
    }

    private void ie_removeItemEffects()
    {
        //吸铁石
        Magnet.Instance.DeactiveEffect();
        //护盾
        ShieldController.Instance.DeactiveEffect();
        //女神
        GoddessController.Instance.HideGoddess();
        //超能药剂
        SpeedUpController.Instance.HideSpeedUpEffect();
        //分数道具
        PropertyController.Instance.NotifyOnGetDoubleProperty(false);
        //金币道具
        PropertyController.Instance.NotifyOnGetDoubleCoin(false);
        //暴走
        ComboController.Instance.DeactiveEffect();
        //神恩
        Revive.Instance.DeactiveEffect();
        BloodController.Instance.DeactiveEffect();
    }

    /// <summary>
    /// 道具使用
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="count"></param>
    /// <returns></returns>
    public Vo_CallBackChange item_useItem(string itemId, int count)
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        // The item is spent first; task progress and the effect only follow a successful spend,
        // and items without a case here are just consumed.
        if (su_item.useOrSellItem(itemId, count, false))
        {
            su_taskN.t_try2Done_AUseProps(false, itemId, count);
            cbc.voPlayerChange.c_items.Add(new Vo_EntyItem(itemId, -1 * count));
            //根据不同的道具，调用不同的效果，同时便于优化程序效率，某些道具在生成跑道时已经得到了考虑
            switch (itemId)
            {
                case "DJ_1":
                    useItem_DJ1(ref cbc);
                    break;
                case "DJ_6":
                    useItem_DJ6();
                    break;
                case "DJ_7":
                    useItem_DJ7(ref cbc);
                    break;
                case "DJ_16":
                    useItem_DJ16(ref cbc);
                    break;
                case "DJ_17":
                    useItem_DJ17(ref cbc);
                    break;
                case "DJ_18":
                    useItem_DJ18(ref cbc);
                    break;
                case "DJ_19":
                    useItem_DJ19();
                    break;
                case "DJ_20":
                    useItem_DJ20();
                    break;
                case "DJ_24":
                    useItem_DJ24(ref cbc);
                    break;
                case "DJ_27":
                    useItem_DJ27();
                    break;
                default:
                    break;
            }
        }
        else if (itemId.Equals("DJ_7"))
        {
            useItem_DJ7_S(ref cbc);
        }
        else
        {
            cbc.error.Add("exception_3");//提示道具不足之类的，让程序商店购买
        }
        return cbc;
    }

    private void useItem_DJ1(ref Vo_CallBackChange cbc)
    {
        Vo_Item item = f_getItem("DJ_1");
        Vo_ItemEffect vie = new Vo_ItemEffect(item);
        // Applied as a non-pickup with multiplier 1, and the special road RT_1_1 is queued here
        // because collisionItemEffect does not queue one for DJ_1.
        collisionItemEffect(vie, 1, 0);
        r_clearRoad();
        r_addRoad("RT_1_1");
        cbc.itemEffectChange.Add(vie);
    }

    private void useItem_DJ20()
    {
        // These four only queue the prop for the run; its effect is looked up later through
        // sgd_containsKey or su_sgd.
        su_sgd.addItem("DJ_20");
    }

    private void useItem_DJ19()
    {
        su_sgd.addItem("DJ_19");
    }

    private void useItem_DJ6()
    {
        su_sgd.addItem("DJ_6");
    }

    private void useItem_DJ27()
    {
        su_sgd.addItem("DJ_27");
    }

    /// <summary>
    /// updata -count -isbatter
    /// </summary>
    private void useItem_DJ18(ref Vo_CallBackChange cbc)
    {
        //客户端效果
        su_temData.setTimes_useDJ18(1);
        // Counts the use for tasks before triggering the bomb effect on the client side.
        task_tasknShow(ref cbc, "usedProps", "DJ_18");
        ie_bomb();
    }

    // 使用炸弹后的ie效果
    private void ie_bomb()
    {
        Bomb.Instance.ActiveEffect();
    }

    /// <summary>
    /// 免费useItem_DJ7
    /// </summary>
    /// <param name="cbc"></param>
    private void useItem_DJ7_S(ref Vo_CallBackChange cbc)
    {
        Vo_Item item = su_item.getItem("DJ_7");
        // The spin costs tt_gemLotteryConsume gems; on success the lottery counter rises, which
        // feeds ttp_lottery's ZJ_13 chance.
        int gemConsume = Control_TurnTable.tt_gemLotteryConsume();
        if (su_item.useOrSellItem("DJ_13", gemConsume, false))
        {
            cbc.voPlayerChange.c_items.Add(new Vo_EntyItem(item.id, -1 * gemConsume));
            ttp_lottery(ref cbc);
            Control_TurnTable.tt_addTimesLottery();
        }
        else
        {
            cbc.error.Add("exception_9");
            cbc.voPay = pay_getClosestVo("DJ_13", gemConsume - su_item.getGem());
        }
    }

    private void useItem_DJ7(ref Vo_CallBackChange cbc)
    {
        ttp_lottery(ref cbc);
    }

    private void useItem_DJ16(ref Vo_CallBackChange cbc)
    {
        // One weighted draw, granted immediately.
        Vo_GoddessChest vgc = su_item.getGCByProbability();
        su_item.receiveItem(vgc.itemId, vgc.count, true);
        cbc.voPlayerChange.c_items.Add(new Vo_EntyItem(vgc.itemId, vgc.count));
    }

    public void useItem_DJ24(ref Vo_CallBackChange cbc)
    {
        // Grants the first-charge bundle: gold and items directly, and vehicles either unlocked or
        // given trial uses.
        var rewards = su_item.getFirstChargeReward();
        foreach (var vo in rewards)
        {
            if (vo.rwObjId.Contains("DJ_"))
            {
                if (vo.rwObjId.Equals("DJ_12"))
                {
                    su_player.addGold(vo.rwCount, false);
                    cbc.voPlayerChange.c_gold += vo.rwCount;
                }
                else
                {
                    su_item.receiveItem(vo.rwObjId, vo.rwCount, false);
                    cbc.voPlayerChange.c_items.Add(new Vo_EntyItem(vo.rwObjId, vo.rwCount));
                    if (vo.rwObjId == "DJ_13")
                    {
                        TG_Analysisor_android.td_onReward(vo.rwCount, "花钱首充赠送(道具):" + vo.rwObjId);
                    }
                }
            }
            else if (vo.rwObjId.Contains("ZJ_"))
            {
                if (vo.rwUnlock)
                {
                    su_vehicle.unlockVehicle(vo.rwObjId, false);
                    su_taskN.t_try2Done_ROrVOwn(false);
                }
                else if (vo.rwCount > 0)
                {
                    su_vehicle.setExperienceNum(vo.rwObjId, vo.rwCount, false);
                }
            }
        }
    }

    /// <summary>
    /// start role and vehicles show
    /// vog* -t
    /// </summary>
    /// <param name="cbc"></param>
    private void useItem_DJ17(ref Vo_CallBackChange cbc)
    {
        Hashtable table = new Hashtable();
        // Eight draws, each granted at once; repeated item ids are merged into the first drawn
        // object, whose count rises by one per repeat, so three draws of one id with count 1 show
        // as a single entry of 3.
        for (int i = 0; i < 8; i++)
        {
            Vo_GoddessChest vgc = su_item.getGCByProbability();
            su_item.receiveItem(vgc.itemId, vgc.count, true);
            if (table.ContainsKey(vgc.itemId)) { ((Vo_GoddessChest)table[vgc.itemId]).count++; }
            else { table.Add(vgc.itemId, vgc); }
        }
        foreach (DictionaryEntry de in table)
        {
            Vo_GoddessChest vgc = (Vo_GoddessChest)de.Value;
            cbc.voPlayerChange.c_items.Add(new Vo_EntyItem(vgc.itemId, vgc.count));
        }
    }
    #endregion

    #region 新手

    public Vo_CallBackChange n_skipNovice()
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        // Counting one completed track is what ends novice mode at the next td_startRun.
        su_player.setCompleteTrackTimes(1, true);
        return cbc;
    }

    public Vo_CallBackChange nr_showNoviceReward()
    {
        var cbc = new Vo_CallBackChange();
        cbc.noviceRewardList = su_noviceReward.getNoviceRewards();
        return cbc;
    }

    public Vo_CallBackChange nr_getNoviceReward()
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        // DJ_ rewards other than gold are granted; a vehicle reward uses its own id when known or
        // a fallback from getVId_NH, gains trial uses and becomes the current vehicle; the player
        // is saved whether or not anything was granted.
        var voR = su_noviceReward.getNoviceRewards();
        if (voR != null)
        {
            foreach (var vo in voR)
            {
                if (vo.rwObjId.Contains("DJ_") && (!vo.rwObjId.Equals("DJ_12")))
                {
                    su_item.receiveItem(vo.rwObjId, vo.rwCount, false);
                    cbc.voPlayerChange.c_items.Add(new Vo_EntyItem(vo.rwObjId, vo.rwCount));
                    cbc.noviceRewardList.Add(vo);
                }
                else if (vo.rwObjId.Contains("ZJ_"))
                {
                    Vo_Vehicles vov = su_vehicle.getVehicle(vo.rwObjId);
                    string vId = null;
                    if (vov != null) { vId = vov.id; }
                    else { vId = su_vehicle.getVId_NH(); }
                    su_vehicle.setExperienceNum(vId, vo.rwCount, false);
                    su_vehicle.changeVehicle(vId, false);
                    cbc.noviceRewardList.Add(new Vo_Reward(vId, vo.rwCount, vo.rwUnlock));
                    cbc.voPlayerChange.c_vehicleId = vId;
                }
            }
        }
        p_savePlayer();
        cbc.voPlayerInfo = su_player.getPlayer();
        return cbc;
    }
    #endregion

    #region 角色技能

    //启动主动技能
    public Vo_CallBackChange o_twoJump()
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        Vo_Role role = su_role.getPlayerRole4C();
        // Allowed when the role has active skills or DJ_6 is queued for this run; only task
        // progress is recorded here.
        if (role != null && role.activeSkills)
        {
            su_temData.setTimes_towJump(1);
            task_tasknShow(ref cbc, "operationalTasks", "twoJump");
        }
        else if (sgd_containsKey("DJ_6"))
        {
            su_temData.setTimes_towJump(1);
            task_tasknShow(ref cbc, "operationalTasks", "twoJump");
        }
        else { cbc.error.Add("exception_34"); }//提示道具不足之类的，让程序商店购买
        return cbc;
    }

    //启动主动技能
    public Vo_CallBackChange o_flyHit()
    {
        // Always refused with exception_33.
        return new Vo_CallBackChange() { error = { "exception_33" } };
    }
    #endregion

    #region pay-是指通过网络笔记本价格点游戏内支付

    public void pay_success(string payId)
    {
        // Credits the pack's gems and any gift; the payment counter rises first, so the
        // first-payment block runs only for the very first purchase, storing its buyCount for
        // ACT_2 (60 gems with coefficient 0.5 later gives 30) and adding any first-payment gems.
        Vo_Pay voP = f_getPay(payId);
        if (voP != null)
        {
            su_item.receiveItem("DJ_13", voP.buyCount, false);
            if (voP.giftItemId != null && voP.giftItemId.Length > 0 && voP.giftCount > 0)
            {
                if (voP.giftItemId.Equals("DJ_12")) { su_player.addGold(voP.giftCount, false); }
                else if (voP.giftItemId.Equals("DJ_13")) { su_item.receiveItem("DJ_13", voP.giftCount, false); }
            }
            //首充相关
            su_player.setPayTimes(1);
            if (su_player.getPayTimes() == 1)
            {
                FirstPay.FirstPayCount(voP.buyCount);
                if (voP.firstPayGiftItemId != null && voP.firstPayGiftItemId.Equals("DJ_13") && voP.firstPayGiftCount > 0)
                {
                    su_item.receiveItem("DJ_13", voP.firstPayGiftCount, true);
                }
            }
        }
    }

    public void pay_success(int count)
    {
        // Same first-payment bookkeeping, without gifts.
        su_item.receiveItem("DJ_13", count, false);
        su_player.setPayTimes(1);
        if (su_player.getPayTimes() == 1)
        {
            FirstPay.FirstPayCount(count);
        }
    }

    private Vo_Pay pay_getClosestVo(string itemId, int num)
    {
        if (itemId.Equals("DJ_12")) { }
        // Picks the smallest pack whose buyCount covers num, stopping early on an exact match;
        // when none is large enough the list's last entry is used. Shortfall 70 with packs 60, 120
        // and 300 gives 120.
        var list = Factory_Pay.instance.getListByItemId(itemId);
        if (list != null)
        {
            int near_X = 0;
            Vo_Pay vo = list[list.Count - 1];
            foreach (var item in list)
            {
                if (item.buyCount >= num)
                {
                    if (near_X == 0 || item.buyCount - num < near_X)
                    {
                        near_X = item.buyCount - num;
                        vo = item;
                        if (near_X == 0) { break; }
                    }
                }
            }
            return vo.cloneVo();
        }
        return null;
    }

    public Vo_Pay pay_getPay_SG()
    {
        return f_getPay(f_getConstLoad4C().paySG_Id);
    }
    #endregion

    #region 初始化

    // 新号数据
    public void initOwnStages(Vo_Player voPlayer)
    {
        // Creates an entry for every stage; only the two initial stages from the constant table
        // start unlocked.
        voPlayer.ownStages = new List<Vo_EntyStage>();
        foreach (var vo in Factory_Stage.instance.getStages())
        {
            Vo_EntyStage vee = new Vo_EntyStage(vo.stageId);
            if (vee.stageId.Equals(Factory_ConstLoad.instance.getCL().initialStage0))
            {
                vee.unlock = true;
            }
            if (vee.stageId.Equals(Factory_ConstLoad.instance.getCL().initialStage))
            {
                vee.unlock = true;
            }
            voPlayer.ownStages.Add(vee);
        }
    }

    public void initOwnTaskNs(Vo_Player voPlayer)
    {
        voPlayer.ownTaskNs = new List<Vo_EntyTaskN>();
        // Each new-user task starts with zero progress and is reported to analytics as accepted.
        List<Vo_TaskN> list = Factory_TaskN.instance.getList_NewUserTask();
        if (list.Count > 0)
        {
            foreach (var vo in list)
            {
                voPlayer.ownTaskNs.Add(new Vo_EntyTaskN(vo.id, 0, 0));
                TG_Analysisor_android.td_OnMission(vo.id, (int)TD_TaskCompleteState.ACCEPTED, string.Empty);
            }
        }
    }

    public void initOwnRoles(Vo_Player voPlayer)
    {
        // Every role gets an entry; only initialRole starts unlocked.
        voPlayer.ownRoles = new List<Vo_EntyRole>();
        foreach (var vo in Factory_Role.instance.getRoles())
        {
            Vo_EntyRole vee = new Vo_EntyRole(vo.roleId);
            if (vee.roleId.Equals(Factory_ConstLoad.instance.getCL().initialRole))
            {
                vee.unlock = true;
            }
            voPlayer.ownRoles.Add(vee);
        }
    }

    public void initOwnVehicles(Vo_Player voPlayer)
    {
        voPlayer.ownVehicles = new List<Vo_EntyVehicles>();
        // Every vehicle starts with a default entry.
        foreach (var vo in Factory_Vehicles.instance.getVehicles())
        {
            Vo_EntyVehicles vee = new Vo_EntyVehicles(vo.id);
            voPlayer.ownVehicles.Add(vee);
        }
    }

    public void initOwnItems(Vo_Player voPlayer)
    {
        voPlayer.ownItems = new List<Vo_EntyItem>();
        Vo_ConstLoad cl = Factory_ConstLoad.instance.getCL();
        // Reflection over the constant table: each field whose name contains "i_itemId_" holds an
        // item id, and the field right after it in GetFields order is read as its count, so the
        // count field has to follow its id field.
        var fis = cl.GetType().GetFields();
        for (int i = 0; i < fis.Length; i++)
        {

            if (fis[i].Name.Contains("i_itemId_"))
            {
                string itemId = (string)fis[i].GetValue(cl);
                if (itemId != null && itemId.Length > 0)
                {
                    if (i + 1 <= fis.Length)
                    {
                        int n = (int)fis[i + 1].GetValue(cl);
                        // The count is passed through Cxor.SetVal before storage.
                        var entyItem = new Vo_EntyItem(itemId, Cxor.SetVal(n));
                        voPlayer.ownItems.Add(entyItem);
                        if (entyItem.itemId == "DJ_13")
                        {
                            TG_Analysisor_android.td_onReward(n, "初始化新手玩家");
                        }
                    }
                }
            }
        }
    }

    public void initOwnUGs(Vo_Player voPlayer)
    {
        voPlayer.ownUGs = new List<Vo_EntyUG>();
        foreach (var vo in Factory_Goddess.instance.getGoddesses())
        {
            voPlayer.ownUGs.Add(new Vo_EntyUG(vo.id));
        }
    }
    #endregion

    public Vo_CallBackList p_getPlayerInfo()
    {
        Vo_CallBackList cbl = new Vo_CallBackList();
        cbl.voPlayerInfo = su_player.getPlayer();
        cbl.voPlayerInfo.recentStage = su_stage.getRPlayerStage();
        // p_getForce and p_getForceMax return 0, so both fields are 0 here.
        cbl.voPlayerInfo.force = p_getForce(cbl.voPlayerInfo);
        cbl.voPlayerInfo.forceMax = p_getForceMax(cbl.voPlayerInfo);
        return cbl;
    }

    public Vo_CallBackList p_getPlayerBasic()
    {
        Vo_CallBackList cbl = new Vo_CallBackList();
        cbl.voPlayerInfo = su_player.getPlayerBase();
        return cbl;
    }

    public Vo_CallBackChange p_setMale(bool male, string name)
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        su_player.setMale(male);
        su_player.setName(name);
        cbc.voPlayerInfo = su_player.getPlayer();
        return cbc;
    }

    public Vo_CallBackChange p_setName(string name)
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        su_player.setName(name);
        cbc.voPlayerInfo = su_player.getPlayer();
        return cbc;
    }

    #region  待实现的方法

    private int p_getForce(Vo_PlayerInfo playerInfo)
    {
        int force = 0;
        return force;
    }

    private int p_getForceMax(Vo_PlayerInfo playerInfo)
    {
        int forceMax = 0;
        return forceMax;
    }


    #endregion
    //公共方法
    public void p_savePlayer()
    {
        // Every save goes through serviceArchive.
        serviceArchive.savePlayer();
    }
    #region 排行榜
    public Vo_CallBackList rank_showRanking()
    {
        string playerId = su_player.getPlayerBase().playerId;
        // The ranking calls return null, so callers have to handle null.
        return null;
    }
    //邀请好友
    public Vo_CallBackChange rank_inviteFriends()
    {
        return null;
    }
    //查看对方排行榜
    public Vo_CallBackList rank_showRankImage(string playerId)
    {
        return null;
    }
    #endregion
    #region 跑道数据
    private void r_resetRoadParam()
    {
        // Resets paging so the next r_getRoads call fetches a new road type.
        m_CurtRoadLength2Start = mc_MaxRoadLength2Start;
    }
    /// <summary>
    /// 获取固定长度的跑道数据
    /// </summary>
    /// <param name="outPutRoadData"></param>
    /// <param name="sceneType"></param>
    /// <returns></returns>
    public bool r_getRoads(ref List<Vo_Road>[,] outPutRoadData, ref string sceneType)
    {
        // Paging: the position starts at 99, so the first call fetches a road and resets it to 0,
        // then each call copies ten rows and advances by ten; after the tenth copy it reaches 100
        // and the next call fetches again, so a road model needs at least 100 rows.
        if (m_CurtRoadLength2Start >= mc_MaxRoadLength2Start)
        {
            Vo_RoadType roadType = r_getRoads();
            if (roadType != null && roadType.roadModel != null)
            {
                m_CurtRoadData = roadType.roadModel;
            }
            else
            {
                m_CurtRoadData = null;
            }
            // The scene comes from the road when it names an "ST_" scene, otherwise from the stage
            // type, and stays unchanged when neither is available.
            if (roadType != null && roadType.sceneType != null && roadType.sceneType.Contains("ST_"))
            {
                sceneType = roadType.sceneType;
            }
            else
            {
                Vo_Stage stage = su_stage.getStage(su_stage.getRPlayerStage());
                if (stage != null)
                {
                    sceneType = stage.stageType;
                }
            }
            // Reset even when no data came back, so later calls keep returning false until
            // r_resetRoadParam runs.
            m_CurtRoadLength2Start = 0;
        }
        if (m_CurtRoadData != null)
        {
            int Z_col_count = 8;
            int roadLength = 10;
            int m_CurtRoadDataIndex = 0;

            for (int i = m_CurtRoadLength2Start; i < m_CurtRoadLength2Start + roadLength; i++)
            {
                for (int j = 0; j < Z_col_count; j++)
                {
                    // Output rows are numbered from 0 for each slice while the source rows
                    // continue from the paging position.
                    outPutRoadData[j, m_CurtRoadDataIndex] = m_CurtRoadData[j, i];
                }
                ++m_CurtRoadDataIndex;
            }
            m_CurtRoadLength2Start += roadLength;
            return true;
        }
        return false;
    }

    private Vo_RoadType r_getRoads()
    {
        // The road type from su_road is changed in place by the speed marker and the coin swap
        // before use.
        Vo_RoadType temp = su_road.getRoads();
        if (temp != null)
        {
            r_addRoadSpeed(ref temp);
            r_dj12ToDj7(ref temp);
            return temp;
        }
        return null;
    }
    /// <summary>
    /// 下一个路口的方法DJ_12变成DJ_7
    /// </summary>
    public void r_changeDj12ToDj7()
    {
        road_dj12ToDj7 = true;
    }

    private void r_dj12ToDj7(ref Vo_RoadType vort)
    {
        if (road_dj12ToDj7)
        {
            Vo_Item voi_dj7 = su_item.getPlayerItem("DJ_7");
            // The swap only happens while the player holds fewer chests than r_chestNumMax;
            // otherwise the request stays pending.
            if (voi_dj7 == null || (voi_dj7 != null && voi_dj7.count < f_getConstLoad4C().r_chestNumMax))
            {
                int x = vort.roadModel.GetLength(0);
                int y = vort.roadModel.GetLength(1);
                // Scans row by row, then column by column, and stops at the first DJ_12 with count
                // below 2, either directly or inside its crList.
                for (int j = 0; j < y; j++)
                {
                    for (int i = 0; i < x; i++)
                    {
                        if (vort.roadModel[i, j] != null)
                        {
                            var voR = vort.roadModel[i, j];
                            foreach (var voIR in voR)
                            {
                                if (voIR != null && voIR.objectId != null && voIR.objectId.Length > 0)
                                {
                                    if (voIR.objectId.Equals("DJ_12") && voIR.count < 2)
                                    {
                                        voIR.objectId = "DJ_7";
                                        road_dj12ToDj7 = false;
                                        return;
                                    }else if (voIR.crList != null && voIR.crList.Count > 0)
                                    {
                                        foreach (var crVo in voIR.crList)
                                        {
                                            if (crVo.objectId != null && crVo.objectId.Length > 0) {
                                                if (crVo.objectId.Equals("DJ_12") && crVo.count < 2)
                                                {
                                                    crVo.objectId = "DJ_7";
                                                    road_dj12ToDj7 = false;
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    private void r_addRoadSpeed(ref Vo_RoadType vort)
    {
        // When the speed table has an entry for this stage and road count, a CS_1 object is put at
        // column 3, row 0, which c_objectCollision routes to collision_CS on contact.
        Vo_RoadSpeedItem temp = su_roadSpeed.getRoadSpeedItem(su_stage.getRPlayerStage(), su_road.r_c_get_num_totalRoad().ToString());
        if (temp != null)
        {
            if (vort.roadModel != null)
            {
                Vo_Road roadCS = new Vo_Road();
                roadCS.objectId = "CS_1";
                // The cell may be empty, so its list is created before the marker is added.
                if (vort.roadModel[3,0] == null)
                {
                    vort.roadModel[3, 0] = new List<Vo_Road>();
                }
                vort.roadModel[3, 0].Add(roadCS);
            }
        }
    }

    #region 道具效果的ts任务
    /// <summary>
    /// 获取跑道总数
    /// </summary>
    /// <returns></returns>
    public int r_getNumTotalRoad()
    {
        // The count comes from su_road, and the speed tables key rows on it.
        return su_road.r_c_get_num_totalRoad();
    }

    public bool r_setDJ_1Use(bool b)
    {
        // These five forward the item-in-use flags to su_road, which the road data takes into
        // account.
        return su_road.r_c_setDJ_1Use(b);
    }

    public bool r_setDJ_2Use(bool b)
    {
        return su_road.r_c_setDJ_2Use(b);
    }

    public bool r_setDJ_3Use(bool b)
    {
        return su_road.r_c_setDJ_3Use(b);
    }

    public bool r_setDJ_4Use(bool b)
    {
        return su_road.r_c_setDJ_4Use(b);
    }

    public bool r_setDJ_5Use(bool b)
    {
        return su_road.r_c_setDJ_5Use(b);
    }
    #endregion
    /// <summary>
    /// for use item -m_K1once
    /// </summary>
    public void r_clearRoad()
    {
        // Used together with r_addRoad to replace the queued roads with an item's special road.
        su_road.clearRoadList();
    }
    /// <summary>
    /// fo use item M_KMap
    /// </summary>
    /// <param name="roadType"></param>
    public void r_addRoad(string roadType)
    {
        su_road.addRoad(roadType);
    }

    private int r_getRSurplus()
    {
        return su_road.getRSurplus();
    }
    /// <summary>
    /// max roadS
    /// </summary>
    /// <returns></returns>
    private int r_getRMax()
    {
        return su_road.getRMax();
    }
    /// <summary>
    /// for aim progress in selectionPanel
    /// </summary>
    /// <returns></returns>
    public Vo_CallBackList r_getRoadsSS()
    {
        Vo_CallBackList cbl = new Vo_CallBackList();
        // The maximum is r_getRMax × 100 and progress is the player's z position clamped to it:
        // RMax 12 gives 1200, and z 1350 reports 1200.
        cbl.roadMax = r_getRMax() * 100;
        cbl.roadSurplus = CPlayer.Instance.z;
        if (CPlayer.Instance.z > cbl.roadMax) { cbl.roadSurplus = cbl.roadMax; }
        return cbl;
    }

    private void r_initRoadList()
    {
        // Resets road paging together with the list so the next fetch starts a new road.
        su_road.initRoadList();
        r_resetRoadParam();
    }
    #endregion

    /// <summary>
    /// role list(startGame)-role
    /// </summary>
    /// <returns></returns>
    public Vo_CallBackList role_strengThenOrRole()
    {
        Vo_CallBackList cbl = new Vo_CallBackList();
        cbl.voPlayerInfo = su_player.getPlayer();
        var frs = getF_Roles();
        // The list from su_role is sorted in place before being returned.
        frs.Sort(GameSort.sort_role);
        cbl.roles = frs;
        cbl.uiData = f_getUIData();
        return cbl;
    }

    // 解锁
    public Vo_CallBackChange role_unlockRole(string roleId)
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        Vo_Role voR = f_getRole(roleId);
        // Only gem or gold prices are handled; gems are spent before unlocking, while gold is
        // checked, then spent after the unlock.
        if (voR != null && voR.unlock_Id.Equals("DJ_13"))
        {
            if (su_item.useOrSellItem(voR.unlock_Id, voR.unlock_Num, false))
            {
                Vo_EntyRole temp = su_role.unlockRole(roleId);
                su_taskN.t_try2Done_ROrVOwn(false);
                p_savePlayer();
                cbc.voPlayerChange.c_voEntyRole = temp;
                TG_Analysisor_android.td_OnPurchase("解锁角色" + roleId, 1, voR.unlock_Num);
            }
            else
            {
                cbc.error.Add("exception_9");
                cbc.voPay = pay_getClosestVo("DJ_13", voR.unlock_Num - su_item.getGem());
            }
        }
        else if (voR != null && voR.unlock_Id.Equals("DJ_12"))
        {
            if (su_player.enoughGold(voR.unlock_Num))
            {
                Vo_EntyRole temp = su_role.unlockRole(roleId);
                su_taskN.t_try2Done_ROrVOwn(false);
                su_player.useGold(voR.unlock_Num, false);
                p_savePlayer();
                cbc.voPlayerChange.c_voEntyRole = temp;
            }
            else
            {
                cbc.error.Add("exception_1");
                cbc.voPay = pay_getClosestVo("DJ_12", voR.unlock_Num - su_player.getGold());
            }
        }
        cbc.voPlayerInfo = su_player.getPlayer();
        return cbc;
    }

    //ENum -? is show DJ_12/going gem
    public Vo_CallBackChange role_buyRoleENum(string roleId, bool isGem)
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        Vo_PlayerInfo voPlayerInfo = su_player.getPlayer();
        Vo_Role role = f_getRole(roleId);
        // Only roles whose trial price is gold are handled. With isGem the price is split: price
        // 1000 and 250 gold at gem2Gold 100 costs 8 gems plus 200 gold.
        if (role.experienceP_Id.Equals("DJ_12"))
        {
            if (isGem)
            {
                int gem = su_item.getP_Gem();
                int needGem = (role.experienceP_Num - su_player.getPlayerBase().gold) / f_getConstLoad().gem2Gold + 1;
                if (gem >= needGem)
                {
                    int needGold = getNeedGold(role.experienceP_Num, needGem);
                    Vo_EntyRole vee = su_role.setExperienceNum(roleId, 1, false);
                    pay(needGold, needGem, cbc, roleId);
                    cbc.voRole = new Vo_Role();
                    cbc.voRole.fillVoInfo(vee);
                    cbc.voPlayerChange.c_voEntyRole = vee;
                }
                else
                {
                    backNeedPay(role.experienceP_Num, cbc);
                    cbc.error.Add("exception_9");
                    cbc.voPay = pay_getClosestVo("DJ_13", needGem - su_item.getGem());
                }
            }
            else
            {
                if (su_player.enoughGold(role.experienceP_Num))
                {
                    Vo_EntyRole vee = su_role.setExperienceNum(roleId, 1, false);
                    su_player.useGold(role.experienceP_Num, true);
                    cbc.voPlayerInfo = su_player.getPlayer();
                    cbc.voRole = new Vo_Role();
                    cbc.voRole.fillVoInfo(vee);
                    cbc.voPlayerChange.c_voEntyRole = vee;
                }
                else
                {
                    backNeedPay(role.experienceP_Num, cbc);
                    cbc.error.Add("exception_1");
                    cbc.voPay = pay_getClosestVo("DJ_12", role.experienceP_Num - su_player.getGold());
                }
            }
        }
        return cbc;
    }
    /// <summary>
    /// use role or vehice
    /// </summary>
    /// <param name="gold"></param>
    /// <param name="gem"></param>
    /// <param name="cbc"></param>
    /// <param name="roleId"></param>
    private void pay(int gold, int gem, Vo_CallBackChange cbc, string roleId)
    {
        // Gold is deducted first, gems only when non-zero and affordable, then the player is
        // saved.
        su_player.useGold(gold, false);
        if (gem != 0 && su_item.useOrSellItem("DJ_13", gem, false))
        {
            cbc.voPlayerChange.c_items.Add(new Vo_EntyItem("DJ_13", -gem));
        }
        p_savePlayer();
        cbc.voPlayerInfo = su_player.getPlayer();
    }

    // 切换角色
    public Vo_CallBackChange role_changeRole(string id)
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        Hashtable htR = su_player.getPlayer().ownRolesH;
        // Unknown ids return an empty result without an error.
        if (htR.ContainsKey(id))
        {
            Vo_EntyRole vo = (Vo_EntyRole)htR[id];
            if (vo.isCanSelect())
            {
                su_role.changeRole(id, false);
                cbc.voPlayerInfo = su_player.getPlayer();
            }
            else { cbc.error.Add("exception_2"); }
        }
        return cbc;
    }

    // 启动角色的主动技能（二段跳，飞扑） --已废弃
    public Vo_CallBackChange role_useActiveSkills()
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        Vo_Role role = su_role.getPlayerRole4C();
        // The client reads the role's activeSkills flag and handles the cooldown itself.
        cbc.useActiveSkills = role.activeSkills;//以角色技能消失为标志启动，CD判断工作交给客户端
        return cbc;
    }

    // 角色的升级
    public Vo_CallBackChange role_upGradeRole(string roleId, bool isGem)
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        Vo_Role playerRole = su_role.getPlayerRole();
        // Uses the current role's level and cap; the config for the current level gives the cost
        // of reaching the next one.
        if (playerRole.level < playerRole.levelMax)
        {
            Vo_LevelConfig levelConfig = Factory_LevelConfig.instance.getLevelConfig(playerRole.level);//levelConfig.nLevelConsumptionNum
            int level = playerRole.level + 1;
            // Gold upgrades check first and spend after upgrading; gem upgrades spend first. Any
            // other currency does nothing.
            if (levelConfig != null && levelConfig.nLevelConsumptionId != null && levelConfig.nLevelConsumptionId.Equals("DJ_12"))
            {
                if (su_player.enoughGold(levelConfig.nLevelConsumptionNum))
                {
                    Vo_EntyRole vee = su_role.upgrade(roleId);
                    Vo_TaskN vo_TaskN = su_taskN.t_try2Done_RoleUpgrade(false, vee.level);
                    if (vo_TaskN != null) { cbc.voPlayerChange.c_tasksChange.Add(vo_TaskN); }
                    su_player.useGold(levelConfig.nLevelConsumptionNum, false);
                    cbc.voRole = new Vo_Role(); cbc.voPlayerChange.c_voEntyRole = vee; cbc.voRole.fillVoInfo(vee);
                    cbc.voPlayerInfo = su_player.getPlayer();
                    //生产 - 统计用：结果计数；对应点数（单次消耗点数，结果名）同==s-b2==（注：表达意思不同）
                    TG_Analysisor_android.td_OnUse("RoleLvUp_Gold", 1);
                }
                else
                {
                    backNeedPay(levelConfig.nLevelConsumptionNum, cbc);
                    cbc.error.Add("exception_1");
                    cbc.voPay = pay_getClosestVo("DJ_12", levelConfig.nLevelConsumptionNum - su_player.getGold());
                }
            }
            else if (levelConfig != null && levelConfig.nLevelConsumptionId != null && levelConfig.nLevelConsumptionId.Equals("DJ_13"))
            {
                if (su_item.useOrSellItem("DJ_13", levelConfig.nLevelConsumptionNum, false))
                {
                    Vo_EntyRole vee = su_role.upgrade(roleId);
                    Vo_TaskN vo_TaskN = su_taskN.t_try2Done_RoleUpgrade(false, vee.level);
                    if (vo_TaskN != null) { cbc.voPlayerChange.c_tasksChange.Add(vo_TaskN); }
                    cbc.voRole = new Vo_Role(); cbc.voPlayerChange.c_voEntyRole = vee; cbc.voRole.fillVoInfo(vee);
                    cbc.voPlayerInfo = su_player.getPlayer();
                    //生产 - 统计用：结果计数；对应点数（单次消耗点数，结果名）同==s-b2==
                    TG_Analysisor_android.td_OnUse("RoleLvUp_GEM", 1);
                }
                else
                {
                    cbc.error.Add("exception_9");
                    cbc.voPay = pay_getClosestVo("DJ_13", levelConfig.nLevelConsumptionNum - su_item.getGem());
                }
            }
        }
        else
        {
            cbc.error.Add("exception_6");//满级
        }
        return cbc;
    }

    #region 奖励

    public Vo_Reward score_showScoreReward()
    {
        // Only the first score reward is shown.
        return su_socialReward.getScoreRewards()[0];
    }

    public Vo_CallBackChange score_Success()
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        // Task progress counts every call; the rewards are granted once, guarded by hadScoreReward
        // and recordScoreReward.
        Vo_TaskN vo_TaskN = su_taskN.t_try2Done_Social(false, "rateTheGame");
        if (vo_TaskN != null) { cbc.voPlayerChange.c_tasksChange.Add(vo_TaskN); }
        if (!su_socialReward.hadScoreReward())
        {
            var vors = su_socialReward.getScoreRewards();
            foreach (var vor in vors)
            {
                if (vor.rwObjId.Equals("DJ_12"))
                {
                    su_player.addGold(vor.rwCount, false);
                }
                else if (vor.rwObjId.Equals("DJ_13"))
                {
                    su_item.receiveItem(vor.rwObjId, vor.rwCount, false);
                    TG_Analysisor_android.td_onReward(vor.rwCount, "评分奖励:" + vor.rwObjId);
                }
            }
            su_socialReward.recordScoreReward();
        }
        p_savePlayer();
        cbc.voPlayerInfo = su_player.getPlayer();
        return cbc;
    }

    public Vo_CallBackChange social_Binding(string platform)
    {
        string type = "binding";
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        // The counter rises before the check, so the reward is granted only when it becomes
        // exactly 1, on the first binding; only gold and gem rewards are granted.
        su_player.setBindingTimes(1);
        Vo_TaskN vo_TaskN = su_taskN.t_try2Done_Social(false, "bindingPlatform");
        if (vo_TaskN != null) { cbc.voPlayerChange.c_tasksChange.Add(vo_TaskN); }
        if (su_player.getBindingTimes() == 1)
        {
            Vo_SocialRewards voSr = su_socialReward.getSocialReward(type, platform);
            //p-b1后判断是否能有次奖励
            if (voSr != null)
            {
                if (voSr.rewardId.Equals("DJ_12"))
                {
                    su_player.addGold(voSr.rewardNum, true);
                    cbc.voPlayerChange.c_gold = voSr.rewardNum;
                }
                else if (voSr.rewardId.Equals("DJ_13"))
                {
                    su_item.receiveItem(voSr.rewardId, voSr.rewardNum, true);
                    cbc.voPlayerChange.c_items.Add(new Vo_EntyItem(voSr.rewardId, voSr.rewardNum));
                    TG_Analysisor_android.td_onReward(voSr.rewardNum, "绑定平台奖励" + platform);
                }
                else
                {
                    //道具RW
                }
            }
        }
        cbc.voPlayerInfo = su_player.getPlayer();
        return cbc;
    }
    /// <summary>
    /// type and platform and from social_Rewards to RewardsInfo
    /// </summary>
    /// <param name="type"></param>
    /// <param name="platform"></param>
    /// <returns></returns>
    public Vo_CallBackChange social_Rewards(string type, string platform)
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        // Preview only: a share shows the reward matching the awards left today, and binding is
        // shown only before the first binding.
        if (type.Equals("share"))
        {
            dailyShare.sign();
            if (dailyShare.todayAwardsSurplusAwards() > 0)
            {
                int shareAwardsLeft = dailyShare.todayAwardsSurplusAwards();
                Vo_ShareReward voSR = su_shareReward.getShareReward(shareAwardsLeft);
                if (voSR != null) { cbc.vo_ShareReward = voSR; }
            }
        }
        else if (type.Equals("binding") && su_player.getBindingTimes() == 0)
        {
            Vo_SocialRewards voSr = su_socialReward.getSocialReward(type, platform);
            cbc.vo_SocialRewards = voSr;
        }
        cbc.voPlayerInfo = su_player.getPlayer();
        return cbc;//showTypeInfo
    }
    /// <summary>
    /// from social_Rewards to social_Success
    /// </summary>
    /// <param name="type"></param>
    /// <param name="platform"></param>
    /// <returns></returns>
    public Vo_SocialRewards RewardsInfo(string type, string platform)
    {
        // Looks up the binding or share reward for type and platform without granting it.
        Vo_SocialRewards voSR = su_socialReward.getSocialReward(type, platform);
        return voSR;
    }
    //分享(FB)后
    /// <summary>
    /// 分享后领取每日分享奖励
    /// </summary>
    /// <param name="snsType"></param>
    /// <returns></returns>
    public Vo_CallBackChange social_Share(string snsType)
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        // The share reward is chosen by the number of awards left today, and today's awards are
        // then marked taken through try2ReceiveTodayAwards_All.
        su_player.setShareTimes(1);

        Vo_TaskN vo_TaskN = su_taskN.t_try2Done_Social(false, "shareAchievement");
        if (vo_TaskN != null) { cbc.voPlayerChange.c_tasksChange.Add(vo_TaskN); }
        dailyShare.sign();
        if (dailyShare.todayAwardsSurplusAwards() > 0)
        {
            int shareAwardsLeft = dailyShare.todayAwardsSurplusAwards();
            Vo_ShareReward voSR = su_shareReward.getShareReward(shareAwardsLeft);
            if (voSR != null)
            {
                if (voSR.sr_ItemId.Equals("DJ_12"))
                {
                    su_player.addGold(voSR.sr_count, true);
                    cbc.voPlayerChange.c_gold = voSR.sr_count;
                }
                else if (voSR.sr_ItemId.Equals("DJ_13"))
                {
                    su_item.receiveItem(voSR.sr_ItemId, voSR.sr_count, true);
                    cbc.voPlayerChange.c_items.Add(new Vo_EntyItem(voSR.sr_ItemId, voSR.sr_count));
                    TG_Analysisor_android.td_onReward(voSR.sr_count,"分享:"+snsType);
                }
            }
            dailyShare.try2ReceiveTodayAwards_All();
        }
        cbc.voPlayerInfo = su_player.getPlayer();
        return cbc;
    }

    public Vo_CallBackChange social_speek()
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        // The gem cost comes from the constant table; the only change is the gem spend.
        if (su_item.useOrSellItem("DJ_13", f_getConstLoad().speakConsumptionGem, true)) { }
        else { cbc.error.Add("exception_9"); }
        cbc.voPlayerInfo = su_player.getPlayer();
        return cbc;
    }

    public Vo_CallBackChange social_whisper()
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        if (su_item.useOrSellItem("DJ_13", f_getConstLoad().whisperConsumptionGem, true)) { }
        else { cbc.error.Add("exception_9"); }
        cbc.voPlayerInfo = su_player.getPlayer();
        return cbc;
    }
    #endregion
    //[stageInfo]
    public Vo_CallBackChange st_setPlayerRStage(string stage)
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        // Changing stage also resets the road list and paging so the next fetch uses the new
        // stage.
        su_stage.setPlayerRStage(stage);
        r_initRoadList();
        cbc.stage = f_getStage(stage);
        return cbc;
    }
    public string st_getCurrStageId()
    {
        return su_stage.getRPlayerStage();
    }

    #region--SetGameProps
    /// <summary>
    /// sgd list -t
    /// </summary>
    /// <returns></returns>
    public Vo_CallBackChange sgd_openSGD()
    {
        // Gathers everything the start-prop screen needs, including the props pumped by DJ_21 and
        // whether any role or vehicle can be bought or upgraded.
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        cbc.sgProps = su_startGameProps.getStartGameProps();
        cbc.sgd_pumpedVID = su_sgd.getPumpedVID();
        cbc.sgd_pumpedIID = su_sgd.getPumpedIID();
        Vo_PlayerInfo voPlayerInfo = su_player.getPlayer();
        cbc.voPlayerInfo = voPlayerInfo;
        cbc.showTip_R = checkRole(voPlayerInfo);
        cbc.showTip_V = checkVehicles(voPlayerInfo);
        cbc.scoreAdd = sgd_scoreAdd();
        cbc.goldAdd = sgd_goldAdd();
        cbc.propAdd = sgd_propAdd();
        cbc.voPlayerInfo.recentStage = su_stage.getRPlayerStage();
        return cbc;
    }

    private float sgd_scoreAdd()
    {
        // Adds role and level score bonuses, using the uncached role and a cloned level config.
        float scoreAdd = 0;
        Vo_Role role = this.su_role.getPlayerRole();
        if (role != null)
        {
            scoreAdd += role.scoreBonus;
            Vo_LevelConfig cfg = f_getLevelConfig(role.level);
            if (cfg != null) { scoreAdd += cfg.scoreBonus; }
        }
        return scoreAdd;
    }

    private float sgd_goldAdd()
    {
        // Only the vehicle's bonus is counted here, while goldCoefficient during a run also counts
        // role, level and goddess.
        float goldAdd = 0;
        Vo_EntyVehicles voev = su_vehicle.getPlayerCVoEV();
        if (voev != null)
        {
            Vo_Vehicles vov = f_getVehicle(voev.id);
            if (vov != null)
            {
                goldAdd += vov.get_c_totalGoldBonus(voev.level);
            }
        }
        return goldAdd;
    }

    private float sgd_propAdd()
    {
        // Bonuses are summed here (0.1 + 0.05 + 0.2 = 0.35), whereas propsTimeCoefficient
        // multiplies 1 + x factors (1.386 for the same values).
        float propAdd = 0;
        Vo_Role role = su_role.getPlayerRole();
        if (role != null)
        {
            propAdd += role.propsBonus;
            Vo_LevelConfig cfg = f_getLevelConfig(role.level);
            if (cfg != null)
            {
                propAdd += cfg.propsBonus;
            }
        }
        Vo_EntyVehicles voev = su_vehicle.getPlayerCVoEV();
        if (voev != null)
        {
            Vo_Vehicles vov = f_getVehicle(voev.id);
            if (vov != null)
            {
                propAdd += vov.get_c_totalBonusProps(voev.level);
            }
        }

        return propAdd;
    }

    /// <summary>
    /// using role -t
    /// </summary>
    /// <param name="player"></param>
    /// <returns></returns>
    private bool checkVehicles(Vo_PlayerInfo player)
    {
        // Returns true at the first vehicle that can be upgraded with the player's gold, or
        // unlocked with the gold or gems owned.
        if (player == null || player.ownItemsH == null || player.ownVehicles == null) { return false; }
        Vo_EntyItem DJ_13 = null;
        if (player.ownItemsH.ContainsKey("DJ_13")) { DJ_13 = (Vo_EntyItem)player.ownItemsH["DJ_13"]; }
        foreach (var item in player.ownVehicles)
        {
            Vo_Vehicles vov = f_getVehicle(item.id);
            if (item.unlock)
            {
                if (item.level < vov.maxLevel && player.gold >= vov.getUpgradeGlod(item.level + 1)) { return true; }
            }
            else if (vov.unlock_Id.Equals("DJ_12"))
            {
                if (player.gold >= vov.unlock_Num) { return true; }
            }
            else if (vov.unlock_Id.Equals("DJ_13"))
            {
                if (DJ_13 != null && DJ_13.count >= vov.unlock_Num) { return true; }
            }
        }
        return false;
    }
    /// <summary>
    /// using role -t
    /// </summary>
    /// <param name="player"></param>
    /// <returns></returns>
    private bool checkRole(Vo_PlayerInfo player)
    {
        // Same check for roles, using the config of the role's current level for the upgrade cost.
        if (player == null || player.ownItemsH == null || player.ownRoles == null) { return false; }
        Vo_EntyItem DJ_13 = null;
        if (player.ownItemsH.ContainsKey("DJ_13")) { DJ_13 = (Vo_EntyItem)player.ownItemsH["DJ_13"]; }
        foreach (var item in player.ownRoles)
        {
            Vo_Role voR = f_getRole(item.roleId);
            Vo_LevelConfig lc = f_getLevelConfig(item.level);
            if (item.unlock)
            {
                if (item.level < voR.levelMax)
                {
                    if (lc.nLevelConsumptionId.Equals("DJ_12"))
                    {
                        if (player.gold >= lc.nLevelConsumptionNum) { return true; }
                    }
                    else if (lc.nLevelConsumptionId.Equals("DJ_13"))
                    {
                        if (DJ_13 != null && DJ_13.count >= lc.nLevelConsumptionNum) { return true; }
                    }
                }
            }
            else if (voR.unlock_Id.Equals("DJ_12"))
            {
                if (player.gold >= voR.unlock_Num) { return true; }
            }
            else if (voR.unlock_Id.Equals("DJ_13"))
            {
                if (DJ_13 != null && DJ_13.count >= voR.unlock_Num) { return true; }
            }
        }
        return false;
    }

    /// <summary>
    /// use sgd-每回合结束的效果应放在resetSGDData中 -t
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public Vo_CallBackChange sgd_chooseSGD(string itemId)
    {
        // Buys one of the item for its gold price; empty or unknown ids return the player
        // unchanged.
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        if (itemId != null && itemId.Length > 0)
        {
            Vo_Item voi = f_getItem(itemId);
            if (voi != null)
            {
                if (su_player.enoughGold(voi.gold))
                {
                    su_player.useGold(voi.gold, false);
                    Vo_TaskN vo_TaskN = su_taskN.t_try2Done_PropsBuy(false, itemId, 1);
                    if (vo_TaskN != null) { cbc.voPlayerChange.c_tasksChange.Add(vo_TaskN); }
                    su_item.receiveItem(voi.id, 1, true);
                }
                else
                {
                    cbc.error.Add("exception_1");
                    cbc.voPay = pay_getClosestVo("DJ_12", voi.gold - su_player.getGold());
                }
            }
        }
        cbc.voPlayerInfo = su_player.getPlayer();
        return cbc;
    }
    /// <summary>
    /// before setst
    /// </summary>
    private void sgd_useEI()
    {
        // Consumes one each of DJ_19, DJ_20 and DJ_27 when owned, queueing them for the run;
        // failures go into a result that is discarded. DJ_6 is skipped when the role already has
        // active skills.
        item_useItem("DJ_19", 1);
        item_useItem("DJ_20", 1);
        item_useItem("DJ_27", 1);
        Vo_Role role = su_role.getPlayerRole4C();
        if (role != null && role.activeSkills) { }
        else
        {
            item_useItem("DJ_6", 1);
        }
    }

    /// <summary>
    /// show sgd item -t
    /// </summary>
    /// <param name="cbc"></param>
    private void sgd_showEI(ref Vo_CallBackChange cbc)
    {
        // Lists the queued props so the client can show them at the start.
        Hashtable ht_sgd = su_sgd.getHT_SGD();
        if (ht_sgd.Count > 0)
        {
            foreach (DictionaryEntry de in ht_sgd)
            {
                Vo_Item vo_i = (Vo_Item)de.Value;
                cbc.preUseItem.Add(vo_i);
            }
        }
    }

    public bool sgd_containsKey(string key)
    {
        return su_sgd.containsKey(key);
    }

    /// <summary>
    /// free lottery SG
    /// </summary>
    /// <returns></returns>
    public Vo_CallBackChange sgd_use_DJ21()
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        string itemId = "DJ_21";
        Vo_Item voi = f_getItem(itemId);
        if (voi != null)
        {
            // The lottery runs before the gold is deducted, and only after the gold check passed.
            if (su_player.enoughGold(voi.gold))
            {
                sgd_use_dj21();
                Vo_TaskN vo_TaskN = su_taskN.t_try2Done_PropsBuy(false, itemId, 1);
                if (vo_TaskN != null) { cbc.voPlayerChange.c_tasksChange.Add(vo_TaskN); }
                su_player.useGold(voi.gold, true);
                cbc.sgd_pumpedVID = su_sgd.getPumpedVID();
                cbc.sgd_pumpedIID = su_sgd.getPumpedIID();
            }
            else
            {
                cbc.error.Add("exception_1");
                cbc.voPay = pay_getClosestVo("DJ_12", voi.gold - su_player.getGold());
            }
        }
        cbc.voPlayerInfo = su_player.getPlayer();
        return cbc;
    }
    /// <summary>
    /// DJ_21__try2S 
    /// </summary>
    private void sgd_use_dj21()
    {
        // Below 35 draws from getVIds_L_NR, 35 to 49 from getVIds_L_H_NR, 50 to 54 gives DJ_27,
        // and the rest runs the prop lottery; an empty vehicle list also falls back to the prop
        // lottery.
        int lotterySG = RamdonFactory.instance().getRandom(0, 100);
        if (lotterySG < 50)
        {
            List<string> lowR = null;
            if (lotterySG < 35) { lowR = su_vehicle.getVIds_L_NR(); }
            else { lowR = su_vehicle.getVIds_L_H_NR(); }
            if (lowR != null && lowR.Count > 0)
            {
                int index = RamdonFactory.instance().getRandom(0, lowR.Count);
                string vid = lowR[index];
                // The pumped vehicle gains one trial use and becomes current, and the previous
                // vehicle is remembered so v_changeV can switch back at the end of the run.
                su_vehicle.setExperienceNum(vid, 1, false);
                su_sgd.setPumpedVID(vid);
                string currVId = su_vehicle.getCurrId();
                if (currVId != null && currVId.Length > 0) { su_sgd.setOriginalVID(currVId); }
                su_vehicle.changeVehicle(vid, false);
            }
            else
            {
                lottery_SGProps();
            }
        }
        else if (lotterySG < 55)
        {
            su_item.receiveItem("DJ_27", 1, false);
            su_sgd.setPumpedIID("DJ_27");
        }
        else
        {
            lottery_SGProps();
        }
    }
    /// <summary>
    /// free lottery in-sgd items  
    /// </summary>
    private void lottery_SGProps()
    {
        List<Vo_StartGameProps> itemList = su_startGameProps.getStartGameProps();
        if (itemList != null && itemList.Count > 0)
        {
            int num = RamdonFactory.instance().getRandom(0, itemList.Count);
            Vo_StartGameProps voSGP = itemList[num];
            // DJ_21 is rerolled so the prop lottery never awards itself.
            while (voSGP.itemId.Equals("DJ_21"))
            {
                num = RamdonFactory.instance().getRandom(0, itemList.Count);
                voSGP = itemList[num];
            }
            su_item.receiveItem(voSGP.itemId, 1, false);
            su_sgd.setPumpedIID(voSGP.itemId);
        }
    }
    /// <summary>
    /// DJ_20 (id)
    /// </summary>
    /// <param name="times"></param>
    /// <returns></returns>
    private void sgd_use_dj20(int times, ref Vo_CallBackChange cbc)
    {
        // DJ_20 must be queued; reaching batterReachedT starts its timer, and each further
        // increaseBatter combos extend it. With 10 and 5, combos 10, 15 and 20 act and 11 to 14 do
        // nothing.
        if (!sgd_containsKey("DJ_20")) { return; }
        if (times < 1) { return; }
        Vo_Item voi = f_getItem("DJ_20");
        Vo_ItemEffect voie = new Vo_ItemEffect(voi);
        if (times < voie.batterReachedT) { return; }
        if (times == voie.batterReachedT)
        {
            collisionDJFTime(voie, 0, 0);
            cbc.itemEffectChange.Add(voie);
        }
        else if ((times - voie.batterReachedT) % voie.increaseBatter == 0)
        {
            sgd_dj20(voie);
        }
    }
    /// <summary>
    /// DJ_20__try2T
    /// </summary>
    /// <param name="voie"></param>
    private void sgd_dj20(Vo_ItemEffect voie)
    {
        // The extension is increaseTimes × Clock.tSecond × the props coefficient, applied only
        // while the timer still has time left.
        float itemTime = voie.increaseTimes * Clock.tSecond;
        itemTime *= propsTimeCoefficient();
        if (Clock.getInstance().containItemCD(voie.id) &&
            Clock.getInstance().getItemCD(voie.id).remainingTime() > 0)
        {
            Clock.getInstance().getItemCD(voie.id).updateAimTime(itemTime);
        }
    }
    /// <summary>
    /// use DJ_18 updata -count -isbatter
    /// </summary>
    /// <param name="objectId"></param>
    /// <returns></returns>
    public Vo_CallBackChange sgd_dj_18_bomb(string objectId)
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        if (objectId != null && objectId.Length > 0)
        {
            // Bombed obstacles score their crash value directly without the combo and disappear;
            // bombed items are collected like pickups.
            float scoreCoeff = 1 + su_sgd.scoreBonus_DJ_19();
            if (objectId.Contains("YD_") || objectId.Contains("JZ_") || objectId.Contains("LZ_"))
            {
                Vo_Obstacle voo = f_getObstacle4C(objectId);
                td_setScore(voo.s_Crash * scoreCoeff);
                cbc.o_Disappear = 1;
            }
            else if (objectId.Contains("DJ_"))
            {
                collision_DJ(objectId, ref cbc);
            }
        }
        cbc.result = su_temData.getVoTD4C();
        cbc.voPlayerInfo = su_player.getPlayerBase();
        return cbc;
    }
    /// <summary>
    /// reset sgd data -t
    /// </summary>
    private void sgd_resetSGDData()
    {
        // Clears the queued props and restores the vehicle that a DJ_21 pump replaced.
        su_sgd.resetSGDData();
        v_changeV();
    }
    #endregion
    #region 任务
    //DoBegin: recent and choose ING
    /// <summary>
    /// get TaskNList （for uiRoot）
    /// </summary>
    public Vo_CallBackChange task_TaskNAward(string taskId)
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        // A finished task is removed, a follow-up is generated, ownership tasks are re-checked and
        // the reward granted before saving; an unknown or unfinished id gives exception_37.
        Vo_EntyTaskN voeTN = su_taskN.removeIngTask(taskId, false);
        if (voeTN != null)
        {
            su_taskN.generateTask(voeTN.id, false);
            su_taskN.t_try2Done_ROrVOwn(false);
            task_award(ref cbc, voeTN.id);
            p_savePlayer();
        }
        else
        {
            cbc.error.Add("exception_37");
        }
        cbc.voPlayerInfo = su_player.getPlayer();
        return cbc;
    }
    /// <summary>
    /// task award correctness
    /// </summary>
    /// <param name="cbc"></param>
    /// <param name="taskId"></param>
    private void task_award(ref Vo_CallBackChange cbc, string taskId)
    {
        Vo_TaskN taskN = su_taskN.getVoTaskN(taskId);
        // Only itemAction tasks with an object id grant anything.
        if (taskN.tr_type.Equals("itemAction"))
        {
            if (taskN.tr_objId != null)
            {
                //生产-统计用：玩家完成次数
                TG_Analysisor_android.td_OnMission(taskN.id, (int)TD_TaskCompleteState.COMPLETED, string.Empty);
                if (taskN.tr_objId.Equals("DJ_12"))
                {
                    su_player.addGold(taskN.tr_count, false);
                    cbc.voPlayerChange.c_gold += taskN.tr_count;
                }
                else if (taskN.tr_objId.Equals("DJ_13"))
                {
                    su_item.receiveItem(taskN.tr_objId, taskN.tr_count, false);
                    cbc.voPlayerChange.c_items.Add(new Vo_EntyItem(taskN.tr_objId, taskN.tr_count));
                    TG_Analysisor_android.td_onReward(taskN.tr_count, "完成任务:"+taskN.id);
                }
                else
                {
                    su_item.receiveItem(taskN.tr_objId, taskN.tr_count, false);
                    cbc.voPlayerChange.c_items.Add(new Vo_EntyItem(taskN.tr_objId, taskN.tr_count));
                }
            }
        }

    }
    /// <summary>
    /// in t_TD w_aawar
    /// </summary>
    /// <param name="rank"></param>
    public void t_try2Done_Ranking(int rank)
    {
        su_taskN.t_try2Done_Ranking(false, rank);
    }
    /// <summary>
    /// 尝试完成运行中任务并记录变化
    /// </summary>
    /// <param name="cbc"></param>
    /// <param name="action"></param>
    /// <param name="type"></param>
    private void task_tasknShow(ref Vo_CallBackChange cbc, string action, string type)
    {
        // Records progress in the run data and reports the task when it changed.
        Vo_TaskN task = su_temData.try2doneTask(action, type);
        if (task != null) { cbc.voPlayerChange.c_tasksChange.Add(task); }
    }
    //currTaskN
    public Vo_CallBackChange task_tasknShow()
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        // Checks the ranking-advance task for the current run.
        task_tasknShow(ref cbc, "rankingTask", "rankAdvanced");
        return cbc;

    }
    public bool task_changeAnotherShow()
    {
        return su_taskN.changeAnotherShow();
    }
    public Vo_CallBackChange task_changeAnother()
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        su_taskN.changeAnother();
        cbc.voPlayerInfo = su_player.getPlayer();
        return cbc;
    }
    #endregion
    #region 跑酷
    private int td_getForceMax()
    {
        // Both return 0, which removeEffects and the vehicle crash paths pass on as the force
        // values.
        return 0;
    }
    private int td_getForce()
    {
        return 0;
    }
    /// <summary>
    /// after lose -m_LMenu-B1
    /// </summary>
    /// <returns></returns>
    public Vo_CallBackChange td_BattlesAgain()
    {
        // Unlike td_startRun this skips clearing leftover effects, consuming start props, novice
        // mode, the play count and setting the current vehicle.
        su_road.r_c_resetData();
        r_initRoadList();
        su_temData.resetVoTa(su_stage.getRPlayerStage());
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        //-----角色准备-----
        Vo_Role voR = su_role.getPlayerRole();
        su_temData.setCurrRId(voR.roleId);//主角
        su_role.updatePRAtRun4C();//角色C
        cbc.voRole = su_role.getPlayerRole4C();
        // A locked role runs on a trial use; without one the role falls back to R_1 and
        // exception_2 is reported.
        if (!voR.unlock)
        {
            if (voR.experienceNum > 0)
            {
                su_role.setExperienceNum(voR.roleId, -1, true);
            }
            else
            {
                su_role.changeRole("R_1", true);
                cbc.error.Add("exception_2");
            }
        }

        su_temData.setRoleStatus("run");
        //-----载具准备-----
        su_vehicle.updatePVAtRun4C();
        cbc.voPlayerInfo = su_player.getPlayer();
        cbc.result = su_temData.getVoTD();
        cbc.voPlayerInfo.force = cbc.result.force;
        cbc.voPlayerInfo.forceMax = cbc.result.forceMax;
        return cbc;
    }
    /// <summary>
    /// restart -m_LMenu-B2
    /// </summary>
    /// <returns></returns>
    public Vo_CallBackChange td_restartRun()
    {
        Logcat.LogWarning("restart run");
        return td_startRun();
    }
    /// <summary>
    /// m_M-start it
    /// </summary>
    /// <returns></returns>
    public Vo_CallBackChange td_startRun()
    {
        // Road data is reset before the run data, and leftover effects are cleared before start
        // props are consumed, so the props' effects apply to a clean state.
        Whiteboard.currRoadTypeName = null;
        su_road.r_c_resetData();
        r_initRoadList();
        su_temData.resetVoTa(su_stage.getRPlayerStage());
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        //-----角色准备-----
        Vo_Role voR = su_role.getPlayerRole();
        su_temData.setCurrRId(voR.roleId);//主角
        su_role.updatePRAtRun4C();//角色C
        cbc.voRole = su_role.getPlayerRole4C();
        if (!voR.unlock)
        {
            if (voR.experienceNum > 0)
            {
                su_role.setExperienceNum(voR.roleId, -1, true);
            }
            else
            {
                su_role.changeRole("R_1", true);
                cbc.error.Add("exception_2");
            }
        }

        su_temData.setRoleStatus("run");
        ////
        removeEffects();
        ////
        sgd_useEI();
        ////
        sgd_showEI(ref cbc);
        ////
        if (su_player.getCompleteTrackTimes() < 1) { su_temData.changeNoviceMode(true); }
        ////
        su_stage.addPlayTimes();
        // Player info is read after the props are consumed so its counts are current.
        cbc.voPlayerInfo = su_player.getPlayer();
        ////
        //-----载具准备-----
        su_temData.setCurrVId(cbc.voPlayerInfo.currVehicleId);//载具
        su_vehicle.updatePVAtRun4C();
        ////
        cbc.result = su_temData.getVoTD();
        cbc.voPlayerInfo.force = cbc.result.force;
        cbc.voPlayerInfo.forceMax = cbc.result.forceMax;

        return cbc;
    }

    private void removeEffects()
    {
        //-----耐力最大值-----
        //roleForce角色耐力最大值
        //+
        //roleVehicles载具耐力最大值
        td_resetForceMax();//-C
        //-----耐力-----
        //roleForce角色耐力
        //+
        //roleVehicles载具耐力
        su_temData.setForce(td_getForce());//-C
        //-----道具-----
        //各项状态
        Clock.getInstance().removeAllCD();//-TimeGeterC
        // Countdowns are removed before the visuals are hidden.
        ie_removeItemEffects();//remove the status of the props
    }

    public void td_resetForceMax()
    {
        // Uses td_getForceMax as the new maximum.
        su_temData.resetForceMax(td_getForceMax());
    }
    /// <summary>
    /// m_M-使用女神效果后-默认状态isUG-true
    /// </summary>
    /// <param name="b"></param>
    public void td_changeUsingGoddess(bool b)
    {
        su_temData.changeUsingGoddess(false);
    }
    /// <summary>
    /// 各种奖励-s-b
    /// </summary>
    /// <returns></returns>
    public Vo_CallBackChange td_settlement()
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        Vo_TemporaryData voTD = su_temData.getVoTD();

        // System.Math.Round rounds halves to even, so 12.5 gold becomes 12.
        su_player.addGold(((int)System.Math.Round(voTD.gold)), false);

        //--otherItem--
        foreach (System.Collections.DictionaryEntry item in voTD.obtainItems)
        {
            Vo_EntyItem voItem = (Vo_EntyItem)item.Value;
            // Only DJ_8 to DJ_11 and gems are credited here; DJ_7 was already added at pickup and
            // is only reported.
            if (voItem.itemId.Equals("DJ_8") || voItem.itemId.Equals("DJ_9") ||
               voItem.itemId.Equals("DJ_10") || voItem.itemId.Equals("DJ_11") ||
                voItem.itemId.Equals("DJ_13"))
            {
                su_item.receiveItem(voItem.itemId, voItem.count, false);
                if (voItem.itemId.Equals("DJ_13"))
                {
                    TG_Analysisor_android.td_onReward(voItem.count, "跑酷中捡到");
                }
                cbc.voPlayerChange.c_items.Add(voItem);
            }
            else if (voItem.itemId.Equals("DJ_7"))
            {
                cbc.voPlayerChange.c_items.Add(voItem);
            }
        }

        su_stage.setS_BM_D(voTD.score, voTD.batterMax, CPlayer.Instance.z, false);
        if (voTD.victory)
        {
            // Victory unlocks the stage with the next number, so stage ids must parse as ints: "3"
            // unlocks "4".
            string retStage = (int.Parse(su_stage.getRPlayerStage()) + 1) + "";
            su_stage.unlockStage(retStage, false);
            su_player.setCompleteTrackTimes(1, false);
        }
        Vo_TemporaryData temporaryData = su_temData.getVoTD();
        su_taskN.t_try2Done_RunOnDone(false, temporaryData);
        // Start props are cleared and the vehicle restored before saving.
        sgd_resetSGDData();

        p_savePlayer();
        cbc.voPlayerInfo = su_player.getPlayer();
        cbc.result = temporaryData;

        return cbc;
    }
    /// <summary>
    /// 暂停结算
    /// </summary>
    /// <returns></returns>
    public Vo_CallBackChange td_pauseFinish()
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        sgd_resetSGDData();
        return cbc;
    }
    /// <summary>
    /// perseverance-m_LMenu
    /// </summary>
    /// <returns></returns>
    public Vo_CallBackChange td_perseverance()
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        Vo_ConstLoad con = f_getConstLoad4C();
        Vo_TemporaryData voTa = su_temData.getVoTD();
        // Limited to perseveranceNum uses per run, each costing perseveranceGold; success sets the
        // run status back to running and clears the road's item flags.
        if (voTa.times_perseverance >= con.perseveranceNum)
        {
            cbc.error.Add("exception_25");//不要再叫了
        }
        else if (!su_player.enoughGold(con.perseveranceGold))
        {
            cbc.error.Add("exception_1");
            cbc.voPay = pay_getClosestVo("DJ_12", con.perseveranceGold - su_player.getGold());
        }
        else
        {
            su_temData.setRoleStatus("run");
            su_road.r_c_resetDJ_Use();
            su_temData.setTimes_Perseverance(1);
            su_player.useGold(con.perseveranceGold, true);
        }
        cbc.result = su_temData.getVoTD();
        cbc.voPlayerInfo = su_player.getPlayer();
        return cbc;
    }
    /// <summary>
    /// end perse.
    /// </summary>
    /// <returns></returns>
    public Vo_CallBackChange td_endPerseverance()
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        su_temData.setRoleStatus("death");
        // Gives up the run: the player dies and all effects are cleared.
        removeEffects();
        cbc.result = su_temData.getVoTD();
        cbc.voPlayerInfo = su_player.getPlayer();
        return cbc;
    }
    /// <summary>
    /// max resur.
    /// </summary>
    /// <returns></returns>
    public bool td_isResurrectionMax()
    {
        // Reaching resurrectionMax blocks further revives.
        return su_temData.getTimes_resurrection() >= f_getConstLoad4C().resurrectionMax;
    }

    #region 可复活
    /// <summary>
    /// resurrection-m_LMenu，复活：消耗居多－附加部分－剧情导向”遇到X真系，给你点”，拒绝道具回复，毒
    /// </summary>
    /// <returns></returns>
    public Vo_CallBackChange td_resurrection()
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        if (td_isResurrectionMax())
        {
            cbc.error.Add("exception_23");
        }
        else
        {
            // The cost depends on the next attempt number; past the end of the table the last
            // entry applies. Gems and DJ_14 are handled, other consumption ids do nothing.
            Vo_Resurrection vr = f_getResurrection(su_temData.getTimes_resurrection() + 1);
            if (vr == null)
            {
                List<Vo_Resurrection> lvres = f_getResurrections();
                vr = lvres[lvres.Count - 1];
            }
            if (vr.consumptionID.Equals("DJ_13"))
            {
                if (su_item.useOrSellItem(vr.consumptionID, vr.consumptionNum, true))
                {
                    td_resurrece(ref cbc, vr.consumptionID, vr.consumptionNum);
                    TG_Analysisor_android.td_OnPurchase("复活", 1, vr.consumptionNum);
                }
                else
                {
                    cbc.error.Add("exception_9");
                    cbc.voPay = pay_getClosestVo("DJ_13", vr.consumptionNum - su_item.getGem());
                }
            }
            else if (vr.consumptionID.Equals("DJ_14"))
            {
                if (su_item.useOrSellItem(vr.consumptionID, vr.consumptionNum, true))
                {
                    td_resurrece(ref cbc, vr.consumptionID, vr.consumptionNum);
                }
                else
                {
                    cbc.error.Add("exception_24");
                }
            }
        }
        cbc.result = su_temData.getVoTD();
        cbc.voPlayerInfo = su_player.getPlayer();
        return cbc;
    }
    /// <summary>
    /// return use dj_25 -m_LMenu--resurrection
    /// </summary>
    /// <param name="cbc"></param>
    /// <param name="consumptionID"></param>
    /// <param name="consumptionCount"></param>
    private void td_resurrece(ref Vo_CallBackChange cbc, string consumptionID, int consumptionCount)
    {
        // Reviving drops the vehicle and goddess and gives a DJ_25 protective timer of
        // timeResurrectionP units when none is running, which ie_invincible_DJ treats as
        // invincibility.
        su_temData.changeUsingVehicles(false);
        su_temData.changeUsingGoddess(false);
        su_temData.setRoleStatus("run");
        su_temData.setTimes_resurrection(1);
        task_tasknShow(ref cbc, "resurrection", "frequency");
        su_road.r_c_resetDJ_Use();
        Vo_Item voi = f_getItem4C("DJ_25");
        Vo_ItemEffect voie = new Vo_ItemEffect(voi);
        if (!Clock.getInstance().containItemCD(voie.id) && f_getConstLoad4C().timeResurrectionP > 0)
        {
            Clock.getInstance().addItemCD(voie.id, new CD_UseDJ(Clock.getInstance().getGMTTime()
             + f_getConstLoad4C().timeResurrectionP * Clock.tSecond, voie.id));
        }
        cbc.itemEffectChange.Add(voie);
        cbc.voPlayerChange.c_items.Add(new Vo_EntyItem(consumptionID, -1 * consumptionCount));
    }
    #endregion
    /// <summary>
    /// 获取碰撞数据
    /// </summary>
    /// <returns>cbc</returns>
    public Vo_CallBackChange td_getRunData()
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        // Returns the live run data.
        cbc.result = su_temData.getVoTD();
        return cbc;
    }

    private void td_dJTimeAddition(float coefficient)
    {
        // Only coefficients in (0, 1] are used; every item countdown except DJ_1 gets remaining
        // time × coefficient passed to updateAimTime.
        if (coefficient > 0 && coefficient <= 1)
        {
            List<string> l = new List<string>();
            foreach (CountDown cd in Clock.getInstance().getAllItemCD())
            {
                if (!cd.objId.Equals("DJ_1")) { l.Add(cd.objId); }
            }
            foreach (string s in l)
            {
                Clock clock = Clock.getInstance();
                float aimTime = clock.getItemCD(s).remainingTime() * coefficient;
                clock.getItemCD(s).updateAimTime(aimTime);
            }
            l = null;
        }
    }
    /// <summary>
    /// stop disposal 
    /// </summary>
    /// <returns></returns>
    public Vo_CallBackChange td_pause()
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        // The table is reused, and only countdowns with time left are stored.
        if (recordCD == null) { recordCD = new Hashtable(); }
        recordCD.Clear();
        //save DJ countDown
        List<string> skeys = new List<string>();
        foreach (CountDown cd in Clock.getInstance().getAllItemCD())
        {
            skeys.Add(cd.objId);
        }
        foreach (string key in skeys)
        {
            if (Clock.getInstance().getItemCD(key).remainingTime() > 0)
            {
                recordCD.Add(key, Clock.getInstance().getItemCD(key).remainingTime());
            }
        }
        skeys = null;
        //save G countDown
        string gId = su_goddess.getCurrGId();
        // The goddess entry is stored under her id and the two interval cooldowns under fixed
        // keys.
        if (gId != null && gId.Length > 0 && Clock.getInstance().containGoddessCD(gId) &&
            Clock.getInstance().getGoddessCD(gId).remainingTime() > 0)
        {
            recordCD.Add(gId, Clock.getInstance().getGoddessCD(gId).remainingTime());
        }
        //save I-G countDown
        if (Clock.getInstance().containI_G_CD() && Clock.getInstance().getI_G_CD().remainingTime() > 0)
        {
            recordCD.Add("cd_interval_G", Clock.getInstance().getI_G_CD().remainingTime());
        }
        //save I-V countDown
        if (Clock.getInstance().containI_V_CD() && Clock.getInstance().getI_V_CD().remainingTime() > 0)
        {
            recordCD.Add("cd_interval_V", Clock.getInstance().getI_V_CD().remainingTime());
        }
        return cbc;
    }
    /// <summary>
    /// continue load
    /// </summary>
    /// <returns></returns>
    public Vo_CallBackChange td_continue()
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        // The clock is updated first so the restored aim times start from the current GMT time.
        Clock.getInstance().updateTimeP();
        foreach (DictionaryEntry de in recordCD)
        {
            string key = (string)de.Key;
            float value = (float)de.Value;
            // Item timers are restored or recreated with the saved remaining time, and their
            // effects sent back to the client.
            if (key.Contains("DJ_"))//--DJ
            {
                if (Clock.getInstance().containItemCD(key))
                {
                    Clock.getInstance().getItemCD(key).adjustmentAimTime(Clock.getInstance().getGMTTime() + value);
                }
                else
                {
                    Clock.getInstance().addItemCD(key, new CD_UseDJ(Clock.getInstance().getGMTTime() + value, key));
                }
                Vo_Item item = f_getItem(key);
                Vo_ItemEffect itemEffect = new Vo_ItemEffect(item);
                cbc.itemEffectChange.Add(itemEffect);
            }
            else if (key.Contains("G_"))//--G
            {
                float cdiTime = instance.f_getConstLoad4C().interval_G * Clock.tSecond;

                if (Clock.getInstance().containGoddessCD(key))
                {
                    Clock.getInstance().getGoddessCD(key).adjustmentAimTime(Clock.getInstance().getGMTTime() + value);
                    if (!sgd_containsKey("DJ_27"))
                    {
                        Clock.getInstance().getI_G_CD().adjustmentAimTime(Clock.getInstance().getGMTTime() + cdiTime + value);
                    }
                }
                else
                {
                    CD_Goddess vocg = new CD_Goddess(Clock.getInstance().getGMTTime() + value, key);

                    if (sgd_containsKey("DJ_27"))
                    {
                        Clock.getInstance().addGoddessCD(key, vocg, null);
                    }
                    else
                    {
                        //CD of pause time
                        CD_Interval_G vici = new CD_Interval_G(Clock.getInstance().getGMTTime() + cdiTime + value);
                        Clock.getInstance().addGoddessCD(key, vocg, vici);
                    }
                }
                td_changeUsingGoddess(true);
            }
            else if (key.Equals("cd_interval_V"))
            {
                if (Clock.getInstance().containI_V_CD())
                {
                    Clock.getInstance().getI_V_CD().adjustmentAimTime(Clock.getInstance().getGMTTime() + value);
                }
                else
                {
                    Clock.getInstance().addI_V_CD(new CD_Interval_V(Clock.getInstance().getGMTTime() + value));
                }
            }
        }
        cbc.voPlayerInfo = su_player.getPlayerBase();
        cbc.result = su_temData.getVoTD();
        return cbc;
    }
    /// <summary>
    /// 优化方法：筛选减少传输-调用true-s
    /// </summary>
    /// <returns></returns>
    public Vo_CallBackChange td_runInGrid()
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        string stageId = su_stage.getRPlayerStage();
        // Only stage "0" adds scoreInGrid on each call; the result carries just score, best score
        // and stars.
        if (stageId.Equals("0"))
        {
            Vo_Stage voS = su_stage.getStage(stageId);
            td_setScore(voS.scoreInGrid);
        }
        cbc.result = new Vo_TemporaryData();
        cbc.result.score = su_temData.getScore();
        cbc.result.scoreMax = su_temData.getScoreMax();
        cbc.result.star = su_temData.getStar();
        return cbc;
    }
    /// <summary>
    /// t-s
    /// </summary>
    private float td_scoreCoefficient()
    {
        // Role and level score bonuses are added: 0.1 + 0.05 = 0.15.
        float sAdd = 0;
        Vo_Role role = su_role.getPlayerRole4C();
        if (role != null)
        {
            sAdd += role.scoreBonus;

            Vo_LevelConfig config = f_getLevelConfig4C(role.level);
            sAdd += config.scoreBonus;
        }
        return sAdd;
    }
    private void td_setScore(float score)
    {
        // The bonus is stored separately and also added to the score: 100 points at 0.15 records
        // 15 and adds 115.
        float s_a = td_scoreCoefficient() * score;
        su_temData.setScoreAddition(s_a);

        su_temData.setScore(score + s_a);
    }
    #endregion
    #region TurnTable

    /// <summary>
    /// for use ttModel_c -gemLottery
    /// </summary>
    /// <param name="vcc"></param>
    private void ttp_lottery(ref Vo_CallBackChange vcc)
    {
        Vo_Reward item = null;
        // After more than turnTableGemT4VWinning spins, and while ZJ_13 is not owned, a roll below
        // tt_gemLotteryCAdd4V awards ZJ_13 from reward group "5"; otherwise the normal award type
        // is drawn.
        if (Control_TurnTable.tt_getTimesLottery() > f_getConstLoad4C().turnTableGemT4VWinning && !v_ownV("ZJ_13"))
        {
            float vp = Control_TurnTable.tt_gemLotteryCAdd4V();
            float ramonVP = RamdonFactory.instance().getRandom_f(100);
            Logcat.Log("Ramdon:" + ramonVP + "====VRamdon:" + vp);
            if (ramonVP < vp)
            {
                Vo_TTReward vo_TTReward = Factory_TTReward.instance.getTTReward("5");
                foreach (Vo_Reward vor in vo_TTReward.rwList)
                {
                    if (vor.rwObjId.Equals("ZJ_13")) { item = vor.cloneVo(); break; }
                }
            }
            else
            {
                string proId = su_turnTable.getAwardType();
                item = ttp_getReward_R(proId);
            }
        }
        else
        {
            string proId = su_turnTable.getAwardType();
            item = ttp_getReward_R(proId);// 奖励类别  2.tt
        }

        //获取物品
        getPrize(ref item);
        // The reward is granted and then saved before returning.
        vcc.rewardChange = item;
        p_savePlayer();
    }
    /// <summary>
    /// 取page中各类Vo_TTReward的rwObjId/unlock - 显示物品
    /// </summary>
    /// <returns></returns>
    public List<Vo_Reward> T_GetRewardList()
    {
        // Display list: placeholder role and vehicle ids missing from the factories are replaced
        // by a random candidate so the wheel shows a real item.
        List<Vo_Reward> list = new List<Vo_Reward>();
        List<Vo_TTReward> lists = Factory_TTReward.instance.getTTRewards();
        foreach (Vo_TTReward vo_TTr in lists)
        {
            if (vo_TTr.rwList != null)
            {
                foreach (Vo_Reward vor in vo_TTr.rwList)
                {
                    Vo_Reward v = vor.cloneVo();
                    if (v.rwObjId.Contains("R_"))
                    {
                        Vo_Role r = Factory_Role.instance.getRole(v.rwObjId);
                        if (r == null)
                        {
                            List<string> rlid_l = su_role.getRIds_L();//*low-cost(unlock) role ids*
                            if (rlid_l.Count > 0)
                            {
                                int num = RamdonFactory.instance().getRandomGUID(0, rlid_l.Count);
                                v.rwObjId = rlid_l[num];
                            }
                        }
                    }
                    else if (v.rwObjId.Contains("ZJ_"))
                    {
                        Vo_Vehicles r = Factory_Vehicles.instance.getVehicle(v.rwObjId);
                        if (r == null)
                        {
                            List<string> vlid_l = su_vehicle.getVIds_L_NR();//*low-cost(unlock)not have vehicle ids*
                            if (vlid_l.Count > 0)
                            {
                                int num = RamdonFactory.instance().getRandomGUID(0, vlid_l.Count);
                                v.rwObjId = vlid_l[num];
                            }
                        }
                    }
                    list.Add(v);
                }
            }
        }
        return list;
    }
    /// <summary>
    /// prizeTT
    /// </summary>
    /// <param name="proId"></param>
    /// <returns></returns>
    private Vo_Reward ttp_getReward_R(string proId)
    {
        // Draws until checkRepeat accepts the reward, then returns a clone.
        Vo_TTReward vo_TT = Factory_TTReward.instance.getTTReward(proId);
        if (vo_TT == null) { return null; }
        List<Vo_Reward> list = vo_TT.rwList;
        int num = 0;
        Vo_Reward vo_Reward = null;
        bool check = true;
        while (check)
        {
            num = RamdonFactory.instance().getRandom(0, list.Count);
            vo_Reward = list[num];
            checkRepeat(vo_Reward, ref check);
        }
        return vo_Reward.cloneVo();
    }
    /// <summary>
    /// prize checkRepeat
    /// </summary>
    /// <param name="vor"></param>
    /// <param name="check"></param>
    private void checkRepeat(Vo_Reward vor, ref bool check)
    {
        // A trial reward is rejected when no candidate role or vehicle is left for it; an unlock
        // reward is rejected when the player already owns that role or vehicle.
        check = false;
        if (!vor.rwUnlock)
        {
            if (vor.rwObjId.Contains("R_"))
            {
                if (vor.obj_unlock)
                {
                    List<string> rlid = su_role.getRIds_L_NH_NR();
                    if (rlid.Count < 1) { check = true; }
                }
                else
                {
                    List<string> rlid = su_role.getRIds_L_H_NR();
                    if (rlid.Count < 1) { check = true; }
                }
            }
            else if (vor.rwObjId.Contains("ZJ_"))
            {
                List<string> vlid = su_vehicle.getVIds_L_NH_NR();
                if (vlid.Count < 1) { check = true; }
            }
        }
        else if (vor.rwObjId.Contains("R_"))
        {
            if (Factory_Role.instance.getRole(vor.rwObjId) != null && su_role.isUnlockRole(vor.rwObjId)) { check = true; }
        }
        else if (vor.rwObjId.Contains("ZJ_"))
        {
            if (Factory_Vehicles.instance.getVehicle(vor.rwObjId) != null && su_vehicle.isUnlockVehicles(vor.rwObjId)) { check = true; }
        }
    }
    /// <summary>
    /// 获取编号对应的奖励
    /// </summary>
    /// <param name="vo"></param>
    private void getPrize(ref Vo_Reward vo)
    {
        //获得 奖励
        if (vo.rwObjId.Contains("DJ_"))
        {
            // Gold is added directly, other items go to the inventory.
            if (vo.rwObjId.Equals("DJ_12"))
            {
                su_player.addGold(vo.rwCount, false);
            }
            else
            {
                su_item.receiveItem(vo.rwObjId, vo.rwCount, false);
                if (vo.rwObjId.Equals("DJ_13"))
                {
                    TG_Analysisor_android.td_onReward(vo.rwCount, "月卡");
                }
            }
        }
        else if (vo.rwObjId.Contains("R_"))
        {
            // A placeholder role id is resolved to a random candidate from the list matching
            // obj_unlock before the reward is granted.
            Vo_Role vor = f_getRole(vo.rwObjId);
            if (vor == null)
            {
                List<string> roleIds;
                if (vo.obj_unlock) { roleIds = su_role.getRIds_L_NH_NR(); }
                else { roleIds = su_role.getRIds_L_H_NR(); }
                if (roleIds.Count > 0)
                {
                    int num = RamdonFactory.instance().getRandom(0, roleIds.Count);
                    string rid = roleIds[num];
                    vo.rwObjId = rid;
                }
            }
            rewardRole(ref vo);
        }
        else if (vo.rwObjId.Contains("ZJ_"))
        {
            // Vehicles follow the same placeholder resolution.
            Vo_Vehicles vev = f_getVehicle(vo.rwObjId);
            if (vev == null)
            {
                List<string> vIds;
                if (vo.obj_unlock) { vIds = su_vehicle.getVIds_L_NH_NR(); }
                else { vIds = su_vehicle.getVIds_L_NR(); }
                if (vIds.Count > 0)
                {
                    int num = RamdonFactory.instance().getRandom(0, vIds.Count);
                    string vid = vIds[num];
                    vo.rwObjId = vid;
                }
            }
            rewardVehicle(ref vo);
        }
        else if (vo.rwObjId.Contains("RMB_"))
        {
        }
    }

    private void rewardVehicle(ref Vo_Reward vo)
    {
        // Without rwUnlock the reward gives rwCount trial uses; with it the vehicle is unlocked
        // and ownership tasks re-checked.
        if (!vo.rwUnlock)
        {
            su_vehicle.setExperienceNum(vo.rwObjId, vo.rwCount, false);
        }
        else
        {
            su_vehicle.unlockVehicle(vo.rwObjId, false);
            su_taskN.t_try2Done_ROrVOwn(false);

        }
    }

    private void rewardRole(ref Vo_Reward vo)
    {
        // Same rule for roles.
        if (!vo.rwUnlock)
        {
            su_role.setExperienceNum(vo.rwObjId, vo.rwCount, false);
        }
        else
        {
            su_role.unlockRole(vo.rwObjId);
            su_taskN.t_try2Done_ROrVOwn(false);
        }
    }
    #endregion
    #region 女神图鉴

    //解决玩家的切换 #切换到第一个解锁G形象
    public Vo_CallBackList ug_showGoddess()
    {
        Vo_CallBackList cbl = new Vo_CallBackList();
        // The goddess list comes from su_goddess, with the UI data.
        cbl.voPlayerInfo = su_player.getPlayer();
        cbl.goddesses = getF_Goddesses();
        cbl.uiData = f_getUIData();
        return cbl;
    }
    /// <summary>
    /// included negative
    /// </summary>
    /// <param name="gId"></param>
    private void ug_exchangeUG(string gId)
    {
        // Spends each required item, then adds one to the goddess count; exceptions are logged and
        // not passed on.
        Vo_Goddess vog = f_getGoddess(gId);
        try
        {
            foreach (var item in vog.itemsCondition)
            {
                su_item.useOrSellItem(item.itemId, item.count, true);
            }
            su_goddess.addGNum(gId, 1);
        }
        catch (Exception e) { UnityEngine.Debug.Log(e); }
    }
    /// <summary>
    /// change use goddess
    /// </summary>
    public Vo_CallBackChange ug_changeUG(string id)
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        // Only changes which goddess is current.
        su_goddess.changeCurrG(id);
        cbc.voPlayerInfo = su_player.getPlayer();
        return cbc;
    }
    /// <summary>
    /// is used goddess if is other return null
    /// </summary>
    /// <returns></returns>
    public CountDown ug_getGTime()
    {
        // Returns the current goddess's countdown only while it exists, otherwise null.
        string gid = su_goddess.getCurrGId();
        if (gid != null && gid.Length > 0 && Clock.getInstance().containGoddessCD(gid))
        {
            return Clock.getInstance().getGoddessCD(gid);
        }
        return null;
    }
    /// <summary>
    /// m_M-use off gem
    /// </summary>
    /// <returns></returns>
    public Vo_CallBackChange ug_useUG()
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        // Without a current goddess, G_2 is chosen before the checks.
        if (su_goddess.getCurrGId() == null || su_goddess.getCurrGId().Length < 1) { su_goddess.changeCurrG("G_2"); }
        if (Clock.getInstance().containI_G_CD())
        {
            cbc.error.Add("exception_30");
        }
        else if (su_temData.getTimes_useGoddess() > f_getConstLoad4C().useGMax)
        {
            cbc.error.Add("exception_28");
        }
        else
        {
            string gid = su_goddess.getCurrGId();
            Vo_EntyUG voeug = su_goddess.getPlayerEUG(gid);
            Vo_Goddess vog = f_getGoddess(gid);
            // The first use in a run is free; later ones cost ug_calculateUGGem gems.
            if (su_temData.getTimes_useGoddess() < 1)
            {
                useUG_TE(gid, vog);//sendCountDown
                task_tasknShow(ref cbc, "useGoddess", "frequency");
            }
            else if (su_item.useOrSellItem("DJ_13", ug_calculateUGGem(), false))
            {
                useUG_TE(gid, vog);
                task_tasknShow(ref cbc, "useGoddess", "frequency");
            }
            else
            {
                cbc.error.Add("exception_9");
                cbc.voPay = pay_getClosestVo("DJ_13", ug_calculateUGGem() - su_item.getGem());
            }
        }

        cbc.voPlayerInfo = su_player.getPlayerBase();
        cbc.result = su_temData.getVoTD();
        return cbc;
    }
    /// <summary>
    /// goddess gem
    /// </summary>
    /// <returns></returns>
    public int ug_calculateUGGem()
    {
        // Cost = useGGem + (uses so far − 1) × useGGemAdd: with 10 and 5, the second use costs 10
        // and the third 15.
        int num = su_temData.getTimes_useGoddess();
        Vo_ConstLoad con = f_getConstLoad4C();
        return con.useGGem + (num - 1) * con.useGGemAdd;
    }
    /// <summary>
    /// use goddess effect
    /// </summary>
    /// <param name="gId"></param>
    /// <param name="vog"></param>
    private void useUG_TE(string gId, Vo_Goddess vog)
    {
        // A running shield's remaining time is added to a new goddess timer, and the role's
        // passive skill adds seconds.
        float theDJremainingTime = 0;
        if (Clock.getInstance().containItemCD("DJ_5"))
        {
            theDJremainingTime = Clock.getInstance().getItemCD("DJ_5").remainingTime();
        }
        int psAddTimes = 0;
        ps_GTime(ref psAddTimes);
        // Using the same goddess again updates her running countdown instead of adding a new one.
        if (Clock.getInstance().containGoddessCD(su_goddess.getCurrGId()))//use the new time of same goddess
        {
            Clock.getInstance().getGoddessCD(su_goddess.getCurrGId()).updateAimTime((vog.actionTime + psAddTimes) * Clock.tSecond);
            if (!sgd_containsKey("DJ_27"))//不使用这个效果
            {
                float cdiTime = instance.f_getConstLoad4C().interval_G * Clock.tSecond;
                Clock.getInstance().getI_G_CD().updateAimTime(Clock.getInstance().getGMTTime() + cdiTime + (vog.actionTime + psAddTimes) * Clock.tSecond);
            }
        }
        else
        {
            float aimTime = (vog.actionTime + psAddTimes) * Clock.tSecond + theDJremainingTime;
            CD_Goddess cd_G = new CD_Goddess(Clock.getInstance().getGMTTime() + aimTime, gId);
            float cdiTime = instance.f_getConstLoad4C().interval_G * Clock.tSecond;

            // The cooldown starts after the goddess ends, except when DJ_27 is queued, which
            // removes it.
            if (!sgd_containsKey("DJ_27"))//不使用这个效果
            {
                CD_Interval_G cd_I_G = new CD_Interval_G(Clock.getInstance().getGMTTime() + cdiTime + aimTime);
                Clock.getInstance().addGoddessCD(su_goddess.getCurrGId(), cd_G, cd_I_G);
            }
            else
            {
                Clock.getInstance().addGoddessCD(su_goddess.getCurrGId(), cd_G, null);
            }
        }
        su_temData.setTimes_useGoddess(1);
        su_temData.changeUsingGoddess(true);
    }

    private void ps_GTime(ref int psAddTimes)
    {
        ////-------<角色被动技能>-------
        //角色女神，被动技能收集女神 + x秒时间
        Vo_Role voR = su_role.getPlayerRole4C();
        // Only roles at or above openPSLevel with a passive skill id containing "G_" add
        // psAddTimes.
        if (voR != null && voR.level >= voR.openPSLevel && voR.passiveSkillId != null
            && voR.passiveSkillId.Length > 0 && voR.passiveSkillId.Contains("G_")) { psAddTimes = psAddTimes + voR.psAddTimes; }
        ////-------</角色被动技能>-------
    }
    #endregion

    #region VIP_REWARD
    /// <summary>
    /// Observe the vip reward times today
    /// </summary>
    /// <returns></returns>
    public int vip_getVIPRewardTimes()
    {
        return this.dailyVIPReward.getVIPRewardTimes();
    }

    public Vo_CallBackChange vip_getVIPRewardInStore()
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        // sign() runs first so today's state is current; exception_36 means VIP cannot be claimed,
        // exception_35 that today's reward was taken.
        dailyVIPReward.sign();
        if (!dailyVIPReward.canReward()) { cbc.error.Add("exception_36"); }
        else if (dailyVIPReward.todayAwardsSurplusAwards() < 1) { cbc.error.Add("exception_35"); }
        cbc.vipRewardList = getVipRewardList();
        return cbc;
    }

    private List<Vo_Reward> getVipRewardList()
    {
        List<Vo_Reward> vors = dailyVIPReward.getVIPRewards();
        // When R_16 is already unlocked its entry is removed from the list dailyVIPReward
        // returned; the loop stops right after removing.
        foreach (var vo in vors)
        {
            if (vo.rwObjId.Equals("R_16") && su_role.getPlayerEntyRole(vo.rwObjId).unlock)
            {
                vo.rwUnlock = false;
                vors.Remove(vo);
                break;
            }
        }
        return vors;
    }

    public Vo_CallBackChange vip_try2getReward()
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        dailyVIPReward.sign();
        // Gold and gems are granted directly; role rewards give trial uses to a random candidate
        // role or unlock a fixed role not yet owned; the claim is counted, today's awards marked
        // taken, and the player saved.
        if (dailyVIPReward.canReward())
        {
            if (dailyVIPReward.todayAwardsSurplusAwards() > 0)
            {
                var vors = dailyVIPReward.getVIPRewards();
                foreach (var vor in vors)
                {
                    if (vor.rwObjId.Equals("DJ_12"))
                    {
                        su_player.addGold(vor.rwCount, false);
                        cbc.voPlayerChange.c_gold = vor.rwCount;
                        cbc.vipRewardList.Add(vor);
                    }
                    else if (vor.rwObjId.Equals("DJ_13"))
                    {
                        su_item.receiveItem(vor.rwObjId, vor.rwCount, false);
                        cbc.voPlayerChange.c_items.Add(new Vo_EntyItem(vor.rwObjId, vor.rwCount));
                        cbc.vipRewardList.Add(vor);
                        TG_Analysisor_android.td_onReward(vor.rwCount, "VIP特供");
                    }
                    else if (vor.rwObjId.Contains("R_"))
                    {
                        if (!vor.rwUnlock) // case 1:随机角色
                        {
                            if (vor.rwCount > 0)
                            {
                                List<string> roleIds = su_role.getRIds_L_H();
                                if (roleIds.Count > 0)
                                {
                                    int num = RamdonFactory.instance().getRandom(0, roleIds.Count);
                                    string rid = roleIds[num];
                                    su_role.setExperienceNum(rid, vor.rwCount, false);
                                    cbc.vipRewardList.Add(new Vo_Reward(rid, vor.rwCount,vor.rwUnlock));
                                }
                            }
                        }
                        else // case 2:固定角色
                        {
                            Vo_Role voR = Factory_Role.instance.getRole(vor.rwObjId);
                            if (voR != null && !su_role.getPlayerEntyRole(voR.roleId).unlock)
                            {
                                su_role.unlockRole(voR.roleId);
                                su_taskN.t_try2Done_ROrVOwn(false);
                                cbc.vipRewardList.Add(new Vo_Reward(voR.roleId, vor.rwCount, vor.rwUnlock));
                            }
                        }
                    }
                }
                dailyVIPReward.addVIPRewardTimes();
                dailyVIPReward.try2ReceiveTodayAwards_All();
                p_savePlayer();
            }
            else
            {
                cbc.error.Add("exception_35");
                cbc.vipRewardList = getVipRewardList();
            }
        }
        else
        {
            cbc.error.Add("exception_36");
            cbc.vipRewardList = getVipRewardList();
        }
        return cbc;
    }

    public int vip_getDateTimeR()
    {
        // Days left = (end − now).Days, plus one while today's reward is unclaimed: 5 days 3 hours
        // gives 5, or 6 when unclaimed.
        if (dailyVIPReward.canReward())
        {
            var vdtr = dailyVIPReward.getVIPDateTimeR();
            var cdtr = TimeGeter.getNow();
            dailyVIPReward.sign();
            if (dailyVIPReward.todayAwardsSurplusAwards() > 0)
            {
                return (vdtr - cdtr).Days + 1;
            }
            else
            {
                return (vdtr - cdtr).Days;
            }
        }
        return 0;
    }

    public bool vip_canReward()
    {
        // True only for VIP players with today's reward still unclaimed.
        if (dailyVIPReward.canReward())
        {
            dailyVIPReward.sign();
            if (dailyVIPReward.todayAwardsSurplusAwards() > 0)
            {
                return true;
            }
        }
        return false;
    }
    #endregion
    #region 伪装
    /// <summary>
    /// {0} is the other player's id, so each player keeps one remembered disguise role and vehicle.
    /// </summary>
    static string vamouflage_r_key = "vp_r_player_{0}";
    static string vamouflage_v_key = "vp_v_player_{0}";

    /// <summary>
    /// FYD return dates vamouflage rId and vId... m_C
    /// </summary>
    /// <param name="playerId"></param>
    /// <param name="rId"></param>
    /// <param name="vId"></param>
    public Vo_CallBackChange vp_vamouflage(string playerId, string rId, string vId)
    {
        // The own player sees the real role and vehicle; others keep theirs unless it is unknown
        // or marked cockWire, in which case a remembered or random non-cockWire choice is used and
        // stored in PlayerPrefs.
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        string key_r = string.Format(vamouflage_r_key, playerId);
        string key_v = string.Format(vamouflage_v_key, playerId);
        cbc.vamouflage = new Vo_Vamouflage();
        if (playerId != null && playerId.Equals(su_player.getPlayerBase().playerId))
        {
            cbc.vamouflage.rId = rId;
            cbc.vamouflage.vId = vId;
        }
        else
        {
            Vo_Role r = null;
            r = f_getRole(rId);
            if (r != null && (!r.cockWire)) { }//不隐藏线
            else
            {
                if (UnityEngine.PlayerPrefs.HasKey(key_r)) { r = f_getRole(UnityEngine.PlayerPrefs.GetString(key_r)); }
                else
                {
                    List<Vo_Role> rs = getF_Roles();
                    r = rs[RamdonFactory.instance().getRandom(0, rs.Count)];
                    while (r.cockWire) { r = rs[RamdonFactory.instance().getRandom(0, rs.Count)]; }
                    UnityEngine.PlayerPrefs.SetString(key_r, r.roleId);
                }
            }
            cbc.vamouflage.rId = r.roleId;
            Vo_Vehicles v = null;
            v = f_getVehicle(vId);
            if (v != null && (!v.cockWire)) { }//不隐藏线
            else
            {
                if (UnityEngine.PlayerPrefs.HasKey(key_v)) { v = f_getVehicle(UnityEngine.PlayerPrefs.GetString(key_v)); }
                else
                {
                    List<Vo_Vehicles> vs = getF_Vehicles();
                    v = vs[RamdonFactory.instance().getRandom(0, vs.Count)];
                    while (v.cockWire) { v = vs[RamdonFactory.instance().getRandom(0, vs.Count)]; }
                    UnityEngine.PlayerPrefs.SetString(key_v, v.id);
                }
            }
            cbc.vamouflage.vId = v.id;
        }
        return cbc;
    }
    #endregion

    #region 载具
    /// <summary>
    /// page1_main_m_IXC
    /// </summary>
    /// <param name="vehicleId"></param>
    /// <returns></returns>
    public Vo_CallBackChange unlockVehicle(string vehicleId)
    {
        // Needs a locked entry, otherwise exception_20; the player is saved whatever the outcome.
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        Vo_Vehicles voV = f_getVehicle(vehicleId);
        Vo_EntyVehicles voEV = su_vehicle.getPlayerVoEV(vehicleId);
        if (voEV != null && (!voEV.unlock))
        {
            if (voV.unlock_Id.Equals("DJ_13"))
            {
                if (su_item.useOrSellItem(voV.unlock_Id, voV.unlock_Num, false))
                {
                    cbc.voPlayerChange.c_voEntyVehicles = su_vehicle.unlockVehicle(vehicleId, false);
                    su_taskN.t_try2Done_ROrVOwn(false);
                    cbc.voPlayerChange.c_vehicleId = vehicleId;
                    TG_Analysisor_android.td_OnPurchase("解锁载具:" + vehicleId, 1, voV.unlock_Num);
                }
                else
                {
                    cbc.error.Add("exception_9");
                    cbc.voPay = pay_getClosestVo("DJ_13", voV.unlock_Num - su_item.getGem());
                }
            }
            else if (voV.unlock_Id.Equals("DJ_12"))
            {
                if (su_player.enoughGold(voV.unlock_Num))
                {
                    cbc.voPlayerChange.c_voEntyVehicles = su_vehicle.unlockVehicle(vehicleId, false);
                    su_taskN.t_try2Done_ROrVOwn(false);
                    su_player.useGold(voV.unlock_Num, false);
                    cbc.voPlayerChange.c_vehicleId = vehicleId;
                }
                else
                {
                    cbc.error.Add("exception_1");
                    cbc.voPay = pay_getClosestVo("DJ_12", voV.unlock_Num - su_player.getGold());
                }
            }
        }
        else
        {
            cbc.error.Add("exception_20");
        }
        p_savePlayer();
        cbc.voPlayerInfo = su_player.getPlayer();
        return cbc;
    }

    public Vo_CallBackChange v_buyVehiclesENum(string vehicleId)
    {
        // Only gold-priced trial uses are handled; each purchase adds one use.
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        Vo_Vehicles voV = f_getVehicle(vehicleId);
        if (voV.experienceP_Id.Equals("DJ_12"))
        {
            if (su_player.enoughGold(voV.experienceP_Num))
            {
                su_vehicle.setExperienceNum(vehicleId, 1, false);
                su_player.useGold(voV.experienceP_Num, true);
                cbc.voPlayerInfo = su_player.getPlayer();
                cbc.voPlayerChange.c_vehicleId = vehicleId;
            }
            else
            {
                backNeedPay(voV.experienceP_Num, cbc);
                cbc.error.Add("exception_1");
                cbc.voPay = pay_getClosestVo("DJ_12", voV.experienceP_Num - su_player.getGold());
            }
        }
        return cbc;
    }

    /// <summary>
    /// show button by user info -t
    /// </summary>
    /// <returns></returns>
    public Vo_CallBackList v_seatDriving()
    {
        Vo_CallBackList cbl = new Vo_CallBackList();
        cbl.voPlayerInfo = su_player.getPlayer();
        // The list from su_vehicle is sorted in place.
        List<Vo_Vehicles> vos = getF_Vehicles();
        vos.Sort(GameSort.sort_vehicles);//sort
        cbl.vehicles = vos;
        cbl.uiData = f_getUIData();
        return cbl;
    }

    public Vo_CallBackChange v_changeVehicle(string id)
    {
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        // Only owned, usable vehicles are selected; unknown ids return an empty result.
        Hashtable htR = su_player.getPlayer().ownVehiclesH;
        if (htR.ContainsKey(id))
        {
            Vo_EntyVehicles vo = (Vo_EntyVehicles)htR[id];
            if (vo.isCanUse())
            {
                su_vehicle.changeVehicle(id, false);
                cbc.voPlayerInfo = su_player.getPlayer();
            }
            else { cbc.error.Add("exception_8"); }
        }
        return cbc;
    }

    #region 启动载具
    /// <summary>
    /// Vehincle use start
    /// </summary>
    /// <returns></returns>
    public Vo_CallBackChange v_useVehicle_start()
    {
        // Free start: owned vehicles always start; a locked vehicle starts on a trial use once per
        // run, and when its last use is spent the current selection is switched through v_changeV.
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        Vo_TemporaryData voTD = su_temData.getVoTD();
        if (su_temData.usingVehicles()) { cbc.error.Add("exception_21"); }
        else if (voTD.currVId == null || voTD.currVId.Length < 1) { cbc.error.Add("exception_15"); }
        else if (Clock.getInstance().containI_V_CD()) { cbc.error.Add("exception_31"); }
        else
        {
            Vo_EntyVehicles v = su_vehicle.getPlayerVoEV(voTD.currVId);
            if (v != null)
            {
                if (v.unlock)
                {
                    v_useVSuccess(ref cbc, v);
                }
                else if (!su_temData.getVoTD().usedVehicles)
                {
                    if (v.useNum > 0)
                    {
                        int num = su_vehicle.setExperienceNum(v.id, -1, false);
                        if (num < 1)//astringent
                        {
                            v_changeV();
                        }
                        v_useVSuccess(ref cbc, v);
                    }
                    else { cbc.error.Add("exception_16"); }
                }
            }
        }
        cbc.result = su_temData.getVoTD();
        cbc.voPlayerInfo = su_player.getPlayerBase();
        return cbc;
    }
    #endregion
    #region 启动载具1
    /// <summary>
    /// use vehincle
    /// </summary>
    /// <returns></returns>
    public Vo_CallBackChange v_useVehicle()
    {
        // Paid start: one DJ_15 is spent when owned, otherwise useVGem gems.
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        Vo_TemporaryData voTD = su_temData.getVoTD();
        if (su_temData.usingVehicles()) { cbc.error.Add("exception_21"); }//use vehincle
        else if (voTD.currVId == null || voTD.currVId.Length < 1) { cbc.error.Add("exception_15"); }//NullPoint
        else if (Clock.getInstance().containI_V_CD()) { cbc.error.Add("exception_31"); }//in cd of 2 times use
        else if (su_item.enoughItem("DJ_15", 1))
        {
            v_useV(ref cbc, "DJ_15", 1, voTD.currVId);
            su_temData.setTimes_useVInitiative(1);
            task_tasknShow(ref cbc, "usedVInitiative", "frequency");
        }
        else if (su_item.enoughItem("DJ_13", f_getConstLoad4C().useVGem))
        {
            v_useV(ref cbc, "DJ_13", f_getConstLoad4C().useVGem, voTD.currVId);
            su_temData.setTimes_useVInitiative(1);
            task_tasknShow(ref cbc, "usedVInitiative", "frequency");
        }
        else
        {
            cbc.error.Add("exception_9");
            cbc.voPay = pay_getClosestVo("DJ_13", f_getConstLoad4C().useVGem - su_item.getGem());
            cbc.error.Add("exception_22");
        }
        cbc.result = su_temData.getVoTD();
        cbc.voPlayerInfo = su_player.getPlayerBase();
        return cbc;
    }
    #endregion
    /// <summary>
    /// use vehincle-return usedNum
    /// </summary>
    /// <returns></returns>
    private void v_useV(ref Vo_CallBackChange cbc, string consumptionID, int consumptionCount, string vid)
    {
        // The cost is spent only on the path that starts the vehicle; a locked vehicle already
        // used in this run is paid for without using a trial.
        Vo_EntyVehicles v = su_vehicle.getPlayerVoEV(vid);//vid
        if (v != null)
        {
            if (v.unlock)//use num in useVV_Success
            {
                bool use = su_item.useOrSellItem(consumptionID, consumptionCount, false);
                if (use)
                {
                    v_useVSuccess(ref cbc, v);
                }
            }
            else if (!su_temData.getVoTD().usedVehicles)
            {
                if (v.useNum > 0)
                {
                    bool use = su_item.useOrSellItem(consumptionID, consumptionCount, false);
                    if (use)
                    {
                        int num = su_vehicle.setExperienceNum(vid, -1, false);
                        if (num < 1)//astringent
                        {
                            v_changeV();
                        }
                        v_useVSuccess(ref cbc, v);
                    }
                }
                else
                {
                    cbc.error.Add("exception_16");
                }
            }
            else
            {
                bool use = su_item.useOrSellItem(consumptionID, consumptionCount, false);
                if (use)
                {
                    v_useVSuccess(ref cbc, v);
                }
            }
        }
    }
    /// <summary>
    /// cbc.voEntyVehicles and ..
    /// </summary>
    /// <param name="cbc"></param>
    /// <param name="voev"></param>
    /// <returns></returns>
    private Vo_CallBackChange v_useVSuccess(ref Vo_CallBackChange cbc, Vo_EntyVehicles voev)
    {
        // Starting a vehicle scales the other item timers by its propsBonus through
        // td_dJTimeAddition, which only acts for values in (0, 1].
        su_temData.changeUsingVehicles(true);
        task_tasknShow(ref cbc, "usedVehicles", "frequency");
        Vo_Vehicles vov = f_getVehicle(voev.id);
        td_dJTimeAddition(vov.propsBonus);
        return cbc;
    }
    /// <summary>
    /// luck vehicle pump!
    /// </summary>
    private void v_changeV()
    {
        // Switches back to the vehicle in use before the DJ_21 pump when it is still usable,
        // otherwise to any usable one.
        string originalVId = su_sgd.getOriginalVID();
        if (originalVId != null)
        {
            Vo_EntyVehicles voev = su_vehicle.getPlayerVoEV(originalVId);
            if (voev != null && voev.isCanUse()) { su_vehicle.changeVehicle(originalVId, false); }
            else { setCanUseV(); }
        }
        else { setCanUseV(); }
    }

    private void setCanUseV()
    {
        // Keeps the current vehicle when usable, otherwise picks the first usable one, or none.
        Vo_EntyVehicles voev_FirstCurr = su_vehicle.getPlayerCVoEV();
        if (voev_FirstCurr == null || (!voev_FirstCurr.isCanUse()))
        {
            Vo_EntyVehicles voev_Can = su_vehicle.getCanUseV();
            if (voev_Can != null)
            {
                su_vehicle.changeVehicle(voev_Can.id, false);
            }
            else { su_vehicle.changeVehicle(null, false); }
        }
    }

    public Vo_CallBackChange v_upgrade(string vid)
    {
        // The cost is getUpgradeGlod(level + 1); the upgrade is applied before the gold is taken,
        // and maxLevel blocks further upgrades with exception_32.
        Vo_CallBackChange cbc = new Vo_CallBackChange();
        Vo_Vehicles v = f_getVehicle(vid);
        Vo_EntyVehicles ev = su_vehicle.getPlayerVoEV(vid);
        if (v != null && ev != null)
        {
            if (ev.level >= v.maxLevel) { cbc.error.Add("exception_32"); }
            else if (!su_player.enoughGold(v.getUpgradeGlod(ev.level + 1)))
            {
                cbc.error.Add("exception_1");
                cbc.voPay = pay_getClosestVo("DJ_12", v.getUpgradeGlod(ev.level + 1) - su_player.getGold());
            }
            else
            {
                int level = ev.level + 1;
                int gold = v.getUpgradeGlod(ev.level + 1);
                Vo_EntyVehicles vee = su_vehicle.upgrade(vid);
                Vo_TaskN vo_TaskN = su_taskN.t_try2Done_VehiclesUpgrade(false, vee.level);
                if (vo_TaskN != null) { cbc.voPlayerChange.c_tasksChange.Add(vo_TaskN); }
                su_player.useGold(gold, false);
                TG_Analysisor_android.td_OnUse("CarLvUp", 1);
                cbc.voPlayerChange.c_vehicleId = vid;
                cbc.voPlayerChange.c_voEntyVehicles = vee;
            }
        }
        cbc.voPlayerInfo = su_player.getPlayer();
        return cbc;
    }
    #endregion

    public bool v_ownV(string vId)
    {
        // Only an unlocked entry counts as owned, not trial uses.
        Vo_EntyVehicles voev = su_vehicle.getPlayerVoEV(vId);
        if (voev != null && voev.unlock) { return true; }
        return false;
    }
}
