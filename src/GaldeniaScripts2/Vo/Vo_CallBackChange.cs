/*
 * Carries the result of a game action back to the caller: changed pay, role, player, reward, stage
 * and condition data, tip flags, bonus amounts, errors, and lists of item effects and rewards.
 * clone builds a new instance and fills it with DevTools.copy; clone2Info is not supported and
 * throws.
 */
using System.Collections.Generic;

public class Vo_CallBackChange : Vo_Base
{
    public Vo_Pay voPay;
    public Vo_Role voRole;
    public Vo_PlayerInfo voPlayerInfo;
    public Vo_Reward rewardChange;
    public int o_Disappear;
    public Vo_TemporaryData result;
    public Vo_Stage stage;
    public bool useActiveSkills;
    public int sgd_forceMax;
    public string sgd_pumpedVID;
    public string sgd_pumpedIID;
    public Vo_SocialRewards vo_SocialRewards;
    public Vo_ShareReward vo_ShareReward;
    public bool showTip_R;
    public bool showTip_V;
    public bool showTip_G;
    public float scoreAdd;
    public float goldAdd;
    public float propAdd;
	public float c_speed;
	public List<Vo_Activity> activityList;
	public Vo_Vamouflage vamouflage;
	public List<Vo_StartGameProps> sgProps;
    /// <summary>
    /// These members start as empty containers, so callers can add errors, item changes or rewards
    /// without a null check; the fields above stay null or zero until they are set.
    /// </summary>
    public List<string> error = new List<string>();
    public Vo_PlayerChange voPlayerChange = new Vo_PlayerChange();
    public Vo_Condition voCondition = new Vo_Condition();
    public List<Vo_ItemEffect> itemEffectChange = new List<Vo_ItemEffect>();
    public List<Vo_Item> preUseItem = new List<Vo_Item>();
    public List<Vo_Reward> noviceRewardList = new List<Vo_Reward>();
    public List<Vo_Reward> vipRewardList = new List<Vo_Reward>();

    public Vo_CallBackChange()
        :base()
    { }

    public override Vo_Base clone() { Vo_CallBackChange vo = new Vo_CallBackChange(); DevTools.copy(this, vo); return vo; }
    public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
}
