/*
 * Holds configuration values for the game: movement timings, starting gold, score, role, sex,
 * stages, vehicle and tasks, resurrection limits, usage and turntable gem costs, fifteen starting
 * item slots, speak and whisper costs and timers, VIP days and several bonus factors. Some counts
 * live in private underscore fields that hold only Cxor.SetVal results. The matching public
 * properties convert on each read and write, and cloneVo copies those fields raw.
 */
using System;

[System.Serializable]
public class Vo_ConstLoad: Vo_Base
{
    public float jumpHeight;
    public float collisionTime;
    public float scrollTime;
    public int gold;
    public int score;
    public string initialRole;
	public bool initialSex;
    public string initialStage0;
    public string initialStage;
    public string initialVehicles;
    public string initialTask_1;
    public string initialTask_2;
    public long iroct;
    public long ioct;
    public long irst;
	public bool loginNewPlayer;
    public int resurrectionTime;
    public int resurrectionMax;

	/// <summary>
	/// Private fields ending in an underscore can be reached outside this class only through the
	/// properties below, each of which wraps Cxor.GetVal and Cxor.SetVal.
	/// </summary>
	private int useGMax_;
    public int interval_V;
    public int interval_G;
	private int useGGem_;
    public int useGGemAdd;
	private int useVGem_;
    public int changeSceneRoadNum;
    public bool official_2;

    public int startTime_G;

	private int turnTableGem_;
	private int turnTableGemAcc_;
    public float turnTableGemCAdd4V;
	/// <summary>
	/// turnTableGemT4VWinning is a public plain field, unlike the two turntable gem fields above
	/// it.
	/// </summary>
	public int turnTableGemT4VWinning;

    /// <summary>
    /// Fifteen numbered slots: i_itemId_n goes with i_itemCount_n of the same n, so adding a slot
    /// means adding both fields.
    /// </summary>
    public string i_itemId_1;
    public int i_itemCount_1;
    public string i_itemId_2;
    public int i_itemCount_2;
    public string i_itemId_3;
    public int i_itemCount_3;
    public string i_itemId_4;
    public int i_itemCount_4;
    public string i_itemId_5;
    public int i_itemCount_5;
    public string i_itemId_6;
    public int i_itemCount_6;
    public string i_itemId_7;
    public int i_itemCount_7;
    public string i_itemId_8;
    public int i_itemCount_8;
    public string i_itemId_9;
    public int i_itemCount_9;
    public string i_itemId_10;
    public int i_itemCount_10;
    public string i_itemId_11;
    public int i_itemCount_11;
    public string i_itemId_12;
    public int i_itemCount_12;
    public string i_itemId_13;
    public int i_itemCount_13;
    public string i_itemId_14;
    public int i_itemCount_14;
    public string i_itemId_15;
    public int i_itemCount_15;

	private int gem2Gold_;
	public string playerName;

    public int c_resurrection;
    
    public int perseveranceGold;
    public int perseveranceNum;

    public int rt_2_To_rt_0_2;
    public float rt_2_C_rt_0_2;
    public int rt_3_To_rt_0_2;
    public int rt_0_1_Num;
    public int rt_3_Num;
    public int r_chestNumMax;
    public int r_chaoYueNum4Chest;

    public float v_c_s_totalGold; 
    public float v_c_totalGold; 

    public float v_c_s_force; 
    public float v_c_force;

    public float v_c_s_bonusProps; 
    public float v_c_bonusProps;

    public float v_c_upgradeGold;

    public int dj21_forceMax;

    public int c_collisionGem;

    public int timeResurrectionP;

	private int vipDays_;

	private int speakConsumptionGem_;
	private int whisperConsumptionGem_;
	private int speakTime_;
	private int speakRefreshTime_;

    public string paySG_Id;


    /// <summary>
    /// Every property from here down follows one pattern. Set stores Cxor.SetVal(value) in the
    /// matching underscore field, and get returns Cxor.GetVal of that field. Assigning the field
    /// directly with a plain number would bypass this conversion.
    /// </summary>
    public int useGMax
    {
        get { return Cxor.GetVal(useGMax_); }
        set { useGMax_ = Cxor.SetVal(value); }
    }
    public int useGGem
	{
		get{return Cxor.GetVal(useGGem_);}set{useGGem_=Cxor.SetVal(value);}
	}
	public int useVGem
	{
		get
		{
			return Cxor.GetVal(useVGem_);
		}
		set
		{
			useVGem_=Cxor.SetVal(value);
		}
	}
    public int turnTableGem
	{
		get{return Cxor.GetVal(turnTableGem_);}set{turnTableGem_=Cxor.SetVal(value);}
	}
    public int turnTableGemAcc
	{
		get{return Cxor.GetVal(turnTableGemAcc_);}set{turnTableGemAcc_=Cxor.SetVal(value);}
	}
	public int gem2Gold
	{
		get{return Cxor.GetVal(gem2Gold_);}set{gem2Gold_=Cxor.SetVal(value);}
	}
	public int vipDays
	{
		get{return Cxor.GetVal(vipDays_);}set{vipDays_=Cxor.SetVal(value);}
	}
	public int speakConsumptionGem
	{
		get{return Cxor.GetVal(speakConsumptionGem_);}set{speakConsumptionGem_=Cxor.SetVal(value);}
	}
	public int whisperConsumptionGem
	{
		get{return Cxor.GetVal(whisperConsumptionGem_);}set{whisperConsumptionGem_=Cxor.SetVal(value);}
	}
	public int speakTime
	{
		get{return Cxor.GetVal(speakTime_);}set{speakTime_=Cxor.SetVal(value);}
	}
	public int speakRefreshTime
	{
		get{return Cxor.GetVal(speakRefreshTime_);}set{speakRefreshTime_=Cxor.SetVal(value);}
	}
	public Vo_ConstLoad()
        : base()
    { }
	/// <summary>
	/// After DevTools.copy, the underscore fields listed below are copied raw, so the clone holds
	/// the same stored forms without a GetVal/SetVal round trip. Any new underscore field needs its
	/// own line here.
	/// </summary>
	public Vo_ConstLoad cloneVo()
	{
		Vo_ConstLoad voC=new Vo_ConstLoad();
		DevTools.copy(this,voC);
		voC.useGMax_=useGMax_;
		voC.useGGem_=useGGem_;
		voC.useVGem_=useVGem_;
		voC.turnTableGem_=turnTableGem_;
		voC.turnTableGemAcc_=turnTableGemAcc_;
		voC.gem2Gold_=gem2Gold_;
		voC.vipDays_=vipDays_;
		voC.speakConsumptionGem_=speakConsumptionGem_;
		voC.speakTime_=speakTime_;
		voC.whisperConsumptionGem_=whisperConsumptionGem_;
		return voC;
	}

    /// <summary>
    /// clone hands back cloneVo, so callers holding a Vo_Base also get the raw field copies.
    /// </summary>
    public override Vo_Base clone() { return cloneVo(); }
    public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
}
