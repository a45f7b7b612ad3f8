/// <summary>
/// Drives the timed effects of one used item, chosen by its id string, while its countdown runs. On
/// each loop tick it takes the time left as aimTime minus the clock's GMT time. As that time falls
/// under fixed thresholds, it fires one-shot steps: road clearing at 3.8 s (DJ_1, DJ_5) or 3 s
/// (DJ_2 to DJ_4), controller blink effects at 3 s, and the static bomb-button event at 2 s. Each
/// step sets its own flag so it runs once, and reset clears them all. When the countdown finishes,
/// the item's effect is hidden by id.
/// </summary>
public class CD_UseDJ:CountDown
{
	public delegate void Event_DJ18_Show();
	/// <summary>
	/// Raised at most once per countdown, 2 s before the end, for DJ_1, DJ_5 and DJ_20 only; being
	/// static, its subscribers hear every instance.
	/// </summary>
	public static event Event_DJ18_Show event_DJ18_Handler;
	
	private string dj_id;
	
	/// <summary>
	/// Latches: each goes true once its step has run and stays so until reset, which keeps a step
	/// from repeating on later ticks.
	/// </summary>
	private bool dj_1_processRoad=false;
	private bool dj_1_invincible=false;
	private bool dj_2_processRoad=false;
	private bool dj_3_processRoad=false;
	private bool dj_4_processRoad=false;
	private bool dj_5_invincible=false;
	private bool dj_5_processRoad=false;
	private bool dj_20_invincible=false;
	private bool dj_18_bomb=false;
	
	public CD_UseDJ(float aimTime,string djId):base(aimTime)
	{
		dj_id=djId;
	}
	
	public override void reset()
	{
		dj_1_processRoad=false;
		dj_1_invincible=false;
		dj_2_processRoad=false;
		dj_3_processRoad=false;
		dj_4_processRoad=false;
		dj_5_invincible=false;
		dj_5_processRoad=false;
		dj_20_invincible=false;
		dj_18_bomb=false;
	}
	
	public override void runInLoop(float now)
	{
		ie_runInS();
	}
	
	/// <summary>
	/// Runs for any id, including ids the switch ignores.
	/// </summary>
	public override void runOnDone(float now)
	{
		Service.instance.ie_hideItemEffect(dj_id);
	}
	
	//===========================================
	
	private void ie_runInS()
	{
		// A null stage id skips road clearing but not the effects or the bomb event.
		string stageId=Service.instance.st_getCurrStageId();
		switch(dj_id)
		{
		case "DJ_1":
			if(stageId != null && !stageId.Equals("99999"))
			{
				runInS_DJ_1_Road();
			}
			runInS_DJ_1_Effect();
			runInS_DJ_18_showBtnBomb();
			break;
		case "DJ_2":
			if(stageId != null && !stageId.Equals("99999"))
			{
				runInS_DJ_2_Road();
			}
			break;
		case "DJ_3":
			if(stageId != null && !stageId.Equals("99999"))
			{
				runInS_DJ_3_Road();
			}
			break;
		case "DJ_4":
			if(stageId != null && !stageId.Equals("99999"))
			{
				runInS_DJ_4_Road();
			}
			break;
		case "DJ_5":
			if(stageId != null && !stageId.Equals("99999"))
			{
				runInS_DJ_5_Road();
			}
			runInS_DJ_5_Effect();
			runInS_DJ_18_showBtnBomb();
			break;
		case "DJ_20":
			runInS_DJ_20_Effect();
			runInS_DJ_18_showBtnBomb();
			break;
		default:
			break;
		}
	}
	
	//---------------- special ---------------------
	/**
	 * 紧急能量冲击
	 */
	private void runInS_DJ_5_Road()
	{
		// With aimTime 100 the road clears on the first tick at or after 96.2; the 3 s effect for
		// the same item waits until 97.
		if(aimTime-Clock.getInstance().getGMTTime()<=3.8f && !dj_5_processRoad)
		{
			Service.instance.r_setDJ_5Use(false);
			Service.instance.r_clearRoad();
			
			dj_5_processRoad=true;
		}
	}
	
	/**
	 * 时空停滞效应 
	 */
	private void runInS_DJ_4_Road()
	{
		if(aimTime-Clock.getInstance().getGMTTime()<=3f && !dj_4_processRoad)
		{
			Service.instance.r_setDJ_4Use(false);
			Service.instance.r_clearRoad();
			
			dj_4_processRoad=true;
		}
	}
	
	/**
	 * 热血之灵 
	 */
	private void runInS_DJ_3_Road()
	{
		if(aimTime-Clock.getInstance().getGMTTime()<=3f && !dj_3_processRoad)
		{
			Service.instance.r_setDJ_3Use(false);
			Service.instance.r_clearRoad();
			
			dj_3_processRoad=true;
		}
	}
	
	/**
	 * 音乐指环 
	 */
	private void runInS_DJ_2_Road()
	{
		if(aimTime-Clock.getInstance().getGMTTime()<=3f && !dj_2_processRoad)
		{
			Service.instance.r_setDJ_2Use(false);
			Service.instance.r_clearRoad();
			
			dj_2_processRoad=true;
		}
	}
	
	//---------------- effect ------------------
	/**
	 * 夕阳再现
	 */
	private void runInS_DJ_20_Effect()
	{
		if(aimTime-Clock.getInstance().getGMTTime()<=3f && !dj_20_invincible)
		{
			ComboController.Instance.BlinkEffect();
			
			dj_20_invincible=true;
		}
	}
	
	/**
	 * 紧急能量冲击
	 */
	private void runInS_DJ_5_Effect()
	{
		if(aimTime-Clock.getInstance().getGMTTime()<=3f && !dj_5_invincible)
		{
			ShieldController.Instance.BlinkEffect();
			
			dj_5_invincible=true;
		}
	}

	/**
	 * 生命护符
	 */
	private void runInS_DJ_1_Road()
	{
		if(aimTime-Clock.getInstance().getGMTTime()<=3.8f && !dj_1_processRoad)
		{
			Service.instance.r_setDJ_1Use(false);
			Service.instance.r_clearRoad();
			dj_1_processRoad=true;
		}
	}
	
	/**
	 * 生命护符
	 */
	private void runInS_DJ_1_Effect()
	{
		if(aimTime-Clock.getInstance().getGMTTime()<=3f && !dj_1_invincible)
		{
			BloodController.Instance.BlinkEffect();
			
			dj_1_invincible=true;
		}
	}

	//================ processRoad end ==============
	private void runInS_DJ_18_showBtnBomb()
	{
		if(aimTime-Clock.getInstance().getGMTTime()<=2f && !dj_18_bomb)
		{
			// The null check covers the case with no subscribers.
			if (event_DJ18_Handler != null) {
				event_DJ18_Handler();
			}
			
			dj_18_bomb=true;
		}
	}
}
