/*
 * Runs the lucky-draw wheel window, which opens either for the daily sign-in award or after the
 * player has obtained boxes. show4Daliy or show4OpenBox sets m_OpenReason, and that choice decides
 * which service call, start-button layout, panels and leave path apply. A start click asks the
 * server for the reward first. Two coroutines then cooperate: PlayGetGift steps a highlight over
 * m_GiftTypes until the minimum time has passed and the server's type is lit, then sets the shared
 * stopAnim flag that ends the waiting loop in bingo_IE_item. After the stop, the reward model,
 * title, counters and start button are refreshed, and a star flies when the pay panel is visible.
 * Leaving in daily mode goes through toFTL to the last-week top list, while leaving in box mode
 * opens the game-over window.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class EverydayWindow:CWindow{

	/// <summary>
	/// Number of surpassed-player icon slots that InitPlayerIcons fills or clears;
	/// m_SurpassPlayerIcons must hold at least this many entries, because the loop indexes it up to
	/// this count.
	/// </summary>
	private const int c_SurpassPlayerCount = 6;

	/// <summary>
	/// Every dispatch method reads this to pick the daily or box flow. Only show4Daliy and
	/// show4OpenBox set it, so one of them must run before clicks are handled.
	/// </summary>
	private ENUMOPENFROM_BINGO m_OpenReason = ENUMOPENFROM_BINGO.DALIY;

	public UILabel m_GoldLabel;//the label of gold 
	
	public UILabel m_JxLabel;//the lable of jinxiang
	
	public UILabel m_talkLable;//get free talk number
	
	public CUIButton[] m_btns;//three btns
	
	public UISprite[] m_bingoCount;//count of each day award
	
	public UISprite[] m_bingoCount_bg;//bg: of each day award

	public UILabel[] m_dayCount;//total count of each day award

	public UISprite[] m_dayCount_gougou;//gou gou

	public UISprite m_srcBG;
	
	public UILabel m_txt_title;

	public CUIButton m_StartBtn;
	
	public CUIButton m_LeaveBtn;
	
	private Color grayColor = new Color(148f / 255f, 148f / 255f, 148f / 255f);//非可领取状态灰色
	
	private Color orangeColor = new Color(255f / 255f, 98f / 255f, 21f / 255f);//可领取状态橙色

	private Clock clock;

	public CRoleModelWindow m_CModelWindow;

	public CUIButton[] m_GiftTypes;

	/// <summary>
	/// Index into m_GiftTypes where the highlight must rest, taken from the server reward before
	/// PlayGetGift starts. It must lie in 0..m_GiftTypes.Length-1 for the stop condition in
	/// PlayGetGift to be reachable.
	/// </summary>
	private int m_GiftTypeRet;

	/// <summary>
	/// PlayGetGift writes it and bingo_IE_item reads it; PlayGetGift resets it to false at the
	/// start of each run.
	/// </summary>
	private bool stopAnim = false;//when do the rotate animmation,if stop the animmation's state change

	/// <summary>
	/// Gift type left lit by the previous draw; PlayGetGift hides it before a new cycle begins.
	/// </summary>
	private int m_LastIndex = 0;
	
	/// <summary>
	/// Free draws left, cached by the UpdateStartBtnView_* methods: today's remaining daily awards
	/// in daily mode, or the held box count in box mode.
	/// </summary>
	private int m_FreeCount;
	
	private int m_PayCount;

	public UIPanel panel_pay;
	public UIPanel panel_free;
	public UIPanel panel_CY;
	public UIPanel panel_Luck;

	/// <summary>
	/// Tween of the most recently launched flying star; flyCallback destroys its object, and each
	/// starfly call replaces the reference.
	/// </summary>
	private TweenPosition tp;

	public UILabel txt_number_gold;
	public UILabel txt_number_gem;

	public UILabel m_GoodLuckLabel;
	public PlayMakerFSM m_ItweenFSM;

	/// <summary>
	/// Size passed to PicDler.loadTexture for each surpassed-player face.
	/// </summary>
	private Vector2 c_IconSize = new Vector2(56f, 56f);
	public CSurIconView[] m_SurpassPlayerIcons;
	public GameObject m_ViewOnGetBox;
	
	public UILabel m_txt_Title4OpenBox;
	public UILabel m_txt_percent;
	public vehicleInfoView viv;
	public UISprite icon_Star;
	public UISprite icon_Star_End;

	/// <summary>
	/// Static, so it keeps its value while the window is disabled. dlgCallBack sets it when the
	/// player accepts the store redirect. The next show call then skips the lottery reset, the
	/// percent text and the skip check or analytics, and clears the flag, so the detour affects
	/// only one show.
	/// </summary>
	public static bool m_ToStore = false;

	/** Override function. Called by NGUI-Unity when creating this window.*/
	public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{
		Logcat.Log("EverydayWindow.OnCreateWindow");
		if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive))
		{
			return false;
		}

		return false;
	}

	public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{
		if (!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
		{
			return false;
		}
		
		return true;
	}

	public void show4Daliy()
	{
		// Does nothing while the window object is inactive.
		if(this.gameObject.activeSelf)
		{
			Logcat.Log("show4Daliy");
			m_OpenReason = ENUMOPENFROM_BINGO.DALIY;
			if( !m_ToStore )
			{
				// On a fresh entry, as opposed to a return from the store, the lottery counter is
				// reset. try2Skip may then leave immediately when no free daily draws remain.
				Control_TurnTable.tt_resetTimesLottery();

				m_txt_percent.text = StrLoader.instance.getString("OpenBox_S17_1");

				try2Skip();
			}
			else
			{
				m_ToStore = false;
			}

			// m_OpenReason is assigned above before this call, because init4Daliy ends in
			// UpdateStartBtnView, which dispatches on it.
			init4Daliy();
			ListenBtnsClick( m_btns );
			// true also restarts the percent counter when the pay panel is shown.
			reflushPayPanel(true);
			RefreshNumber(false);
			
			m_talkLable.text = StrLoader.instance.getString("OpenBox_S10");
			
			m_ViewOnGetBox.SetActive(false);
		}
	}

	public void show4OpenBox()
	{
		if(this.gameObject.activeSelf)
		{
			m_OpenReason = ENUMOPENFROM_BINGO.GOTBOX;

			if( !m_ToStore )
			{
				Control_TurnTable.tt_resetTimesLottery();

				m_txt_percent.text = StrLoader.instance.getString("OpenBox_S17_1");
				
				Analysisor.sendEvt( "Event_OpenBoxWin" );
			}
			else
			{
				m_ToStore = false;
			}

			init4OpenBox();
			ListenBtnsClick( m_btns );
			reflushPayPanel(true);
			// Luck names arrive asynchronously; the coroutine clears the label first, and
			// OnGetName fills it when the request returns.
			StartCoroutine( getGoodLuckName() );
			RefreshNumber(false);
			
			// Box mode shows the number of held boxes instead of a fixed line.
			m_talkLable.text = string.Format(StrLoader.instance.getString("OpenBox_S6"), CGame.instance.m_PlayingParams.HaveBoxCount());

			m_ViewOnGetBox.SetActive(true);

			// InitPlayerIcons clears the surpass list after filling the icons.
			InitPlayerIcons();

			UpdateStartBtnView_Openbox();
		}
	}

	protected override void OnBtnsClick(GameObject go)
	{
		// BTN_3 and BTN_4 open the store on different tabs. The analytics event and the
		// mode-specific handler below still run for every button.
		CUIButton btn = go.GetComponent<CUIButton>();

		switch(btn.m_BtnValue)
		{
			case ENUMBTNVALUE.BTN_3:
			{
				CStoreMainWindow win = (CWindowManager.EnableWindow(ENUMWINDOWID.Win_Store, base.gameObject) as CStoreMainWindow);
				win.open(ENUMBTNVALUE.BTN_2, null);
			}
			break;

			case ENUMBTNVALUE.BTN_4:
			{
				CStoreMainWindow win = (CWindowManager.EnableWindow(ENUMWINDOWID.Win_Store, base.gameObject) as CStoreMainWindow);
				win.open(ENUMBTNVALUE.BTN_1, null);
			}
			break;
		}
		
		// The free or pay analytics split depends on held boxes, even in daily mode.
		if(CGame.instance.m_PlayingParams.HaveBoxCount() > 0)
		{
			Analysisor.sendEvt( "Event_OpenBoxWin_BingoFree" );
		}
		else
		{
			Analysisor.sendEvt( "Event_OpenBoxWin_BingoPay" );
		}
		
		if(ENUMOPENFROM_BINGO.DALIY == m_OpenReason)
		{
			OnBtnsClick_Daliy(go);
		}
		else if(ENUMOPENFROM_BINGO.GOTBOX == m_OpenReason)
		{
			OnBtnsClick_Openbox(go);
		}
	}

	private void UpdateStartBtnView()
	{
		if(ENUMOPENFROM_BINGO.DALIY == m_OpenReason)
		{
			UpdateStartBtnView_Daliy();
		}
		else if(ENUMOPENFROM_BINGO.GOTBOX == m_OpenReason)
		{
			UpdateStartBtnView_Openbox();
		}
	}

	private void SetExitBtn(bool theActive)
	{
		// Disables the leave button by dimming its panel to half alpha and turning off its
		// collider so it stops taking clicks, while keeping it visible.
		UIPanel _panel = m_LeaveBtn.GetComponent<UIPanel>();
		BoxCollider _collider = m_LeaveBtn.GetComponent<BoxCollider>();
		if(!theActive)
		{
			_panel.alpha = 0.5f;
			_collider.enabled = false;
		}
		else
		{
			_panel.alpha = 1f;
			_collider.enabled = true;
		}
	}

	public override void RefreshWindow()
	{
		OnGoldChange(false);

		RefreshNumber(false);
	}

	/// <summary>
	/// When isNoAni is true the labels are written directly; when false they animate through
	/// Beh_DNumber. If the player owns no DJ_13 entry, the second label shows 0.
	/// </summary>
	private void OnGoldChange(bool isNoAni)
	{
		Vo_CallBackList _cbList = Service.instance.p_getPlayerBasic();

		string theShow = Beh_DNumber.caculate(_cbList.voPlayerInfo.gold);

		if(!isNoAni)
		{
			Beh_DNumber.setDNumber(theShow, m_GoldLabel);
		}
		else
		{
			m_GoldLabel.text = theShow.ToString();
		}

		
		if (_cbList.voPlayerInfo.ownItemsH.ContainsKey("DJ_13"))
		{
			Vo_EntyItem _item = (Vo_EntyItem)_cbList.voPlayerInfo.ownItemsH[ "DJ_13" ];
			
			theShow = Beh_DNumber.caculate(_item.count,5);

			if(!isNoAni)
			{
				Beh_DNumber.setDNumber(theShow, m_JxLabel);
			}
			else
			{
				m_JxLabel.text = theShow.ToString();
			}
		}
		else
		{
			m_JxLabel.text = "0";
		}
	}
	
	/**
	 * time of random
	 */
	public void bingo_Start(GameObject go  )
	{
		// Spin length in seconds is 1.0 plus getRandom_f(1.5); PlayGetGift uses it as the minimum
		// highlight run before it may stop.
		float _randomTime = 1.0f + RamdonFactory.instance().getRandom_f(1.5f);

		StartCoroutine(bingo_IE_item(go, _randomTime));
	}
	
	/**
	 * start roll the bingo ,when roll finished ,show the item got
	 */
	private IEnumerator bingo_IE_item( GameObject go , float time )
	{
		SoundManager.PlaySound("A5");
		Vo_CallBackChange _cbc_da = null;
		
		// The reward is requested before any animation starts, so the wheel only decides where the
		// highlight comes to rest, not what is won.
		if(ENUMOPENFROM_BINGO.DALIY == m_OpenReason)
		{
			_cbc_da = Service.instance.da_getTodayAward();
		}
		else if(ENUMOPENFROM_BINGO.GOTBOX == m_OpenReason)
		{
			// Box mode spends one DJ_7 item per draw.
			_cbc_da = Service.instance.item_useItem("DJ_7", 1);
		}
		
		// An empty error list means success; otherwise the title shows a failure text and
		// openAlert presents the first error.
		if(_cbc_da.error.Count < 1)
		{
			// Hiding the start button blocks a second draw during the spin. UpdateStartBtnView
			// restores it after the spin, and dlgCallBack restores it after an alert.
			m_StartBtn.gameObject.SetActive(false);
			
			//use the type you want to stop the wheel
			m_GiftTypeRet = Control_TurnTable.tt_rewardId2Type( _cbc_da.rewardChange.rwObjId );
			
			// PlayGetGift runs alongside this coroutine and sets stopAnim once it rests on
			// m_GiftTypeRet; the loop below only waits for that flag.
			StartCoroutine( PlayGetGift( time ));
			
			m_txt_title.text = "...";
			// spin the bingo
			
			float ud = (time/50f);
			
			List<Vo_Reward> vrs_all = Service.instance.T_GetRewardList();
			
			// Waits in steps of time/50 and checks stopAnim at every step. For example, with time
			// 2.0 each step is 0.04 s, so the loop ends within about one step of PlayGetGift
			// stopping.
			while(true)
			{
				yield return null;
				if(stopAnim)//when stop the animmation,break the while
				{
					break;//end the spin coroutine
				}
				
				for( int i = 0 ;i<49.0f ;i++ )
				{
					if(stopAnim)//when stop the animmation,break the while
					{
						break;//end the spin coroutine
					}
					
					yield return new WaitForSeconds( ud );
				}
				
			}
			
			// spin finished , show reward
			Vo_Reward r = _cbc_da.rewardChange;
			
			yield return null;
			
			// The won item's model replaces the DJ_7 model and keeps spinning.
			StartCoroutine( AdjustmentModelWindow( r.rwObjId , true ));
			
			m_txt_title.text = getReward( r );
			
			// Re-reads the free count and gem cost and reactivates the start button for the next
			// draw.
			UpdateStartBtnView();
			
			// show goodluck or other
			if(r.rwObjId.Contains("RMB_"))
			{
				CGoodLuckWindow _win = (CWindowManager.EnableWindow(ENUMWINDOWID.Win_GoodLuck, base.gameObject) as CGoodLuckWindow);
			}
			
			// Animated refresh after the reward; RefreshNumber runs again after the if/else, so on
			// success the counters refresh twice.
			RefreshNumber();
			SoundManager.PlaySound("A8");
			
			// starfly only acts while the pay panel is active.
			starfly();
		}
		else
		{
			m_txt_title.text = StrLoader.instance.getString("OpenBox_S9");

			openAlert( _cbc_da);
		}

		RefreshNumber();
	}


	private void RefreshNumber()
	{
		RefreshNumber(true);
	}

	/// <summary>
	/// Refreshes the top-right window first, then this window's own gold and gem labels. When isAni
	/// is true the labels animate through Beh_DNumber; when false they are set directly.
	/// </summary>
	private void RefreshNumber(bool isAni)
	{
		Logcat.Log( "RefreshNumber: "+isAni );
		
		CWindow win = CWindowManager.GetWindow( ENUMWINDOWID.Win_TopRight );
		
		if(win != null)
		{
			win.RefreshWindow();
		}


		Vo_CallBackList _cbList = Service.instance.p_getPlayerBasic();

		string theShow = Beh_DNumber.caculate(_cbList.voPlayerInfo.gold);
		
		if(isAni)
		{
			Beh_DNumber.setDNumber(theShow, txt_number_gold);
		}
		else
		{
			txt_number_gold.text = theShow;
		}


		// A null DJ_13 entry shows 0 on the gem label.
		Vo_EntyItem _item = (Vo_EntyItem)_cbList.voPlayerInfo.ownItemsH[ "DJ_13" ];

		if(_item != null)
		{
			theShow = Beh_DNumber.caculate(_item.count,5);
			
			if(isAni)
			{
				Beh_DNumber.setDNumber(theShow, txt_number_gem);
			}
			else
			{
				txt_number_gem.text = theShow;
			}
		}
		else
		{
			txt_number_gem.text = "0";
		}
	}

	private void openAlert(Vo_CallBackChange cb)
	{
		CErrorAlertWindow _win = (CWindowManager.EnableWindow(ENUMWINDOWID.Win_ErrorAlert, base.gameObject) as CErrorAlertWindow);
		// Only the first error is shown; dlgCallBack receives the button the player chose.
		_win.SetAlertInfoByErrID(cb.error[0],  dlgCallBack );
	}

	/** Call back of CErrorAlertWindow.*/
	public void dlgCallBack(ENUMBTNVALUE btnvalue)
	{
		/** When user does not need turn to StoreWin, activate start button to let user play again.*/
		if(btnvalue == ENUMBTNVALUE.YES)
		{
			// Flags the store detour, so the next show4Daliy or show4OpenBox call skips its reset
			// step once.
			m_ToStore = true;
			
			CWindowManager.DisableAllWindow(base.gameObject);
	
			CStoreMainWindow win = (CWindowManager.EnableWindow( ENUMWINDOWID.Win_Store, base.gameObject ) as CStoreMainWindow);
			win.open(ENUMBTNVALUE.BTN_2, null);

			return;
		}
		
		//restore start button,because set gameobject false when click the start button
		m_StartBtn.gameObject.SetActive(true);
	}

	/*show what you got*/
	private string getReward( Vo_Reward vo )
	{
		Service service = Service.instance;
		
		string _shortRtn = null;
		
		// Prefixes are tested with Contains, not StartsWith, in the order DJ_, R_, ZJ_, so the
		// first match wins; any other id gives a placeholder. Items and locked roles or vehicles
		// get the ED_S4 count suffix, but an unlocked role or vehicle returns without it.
		if( vo.rwObjId.Contains("DJ_") )
		{
			// DJ_12 has its own fixed text, and DJ_8 through DJ_11 wrap the item name in
			// ED_Item_S4; all other items show just the name.
			if( vo.rwObjId.Equals("DJ_12") )
			{
				_shortRtn = StrLoader.instance.getString("ED_Item_S1");
			}

			else if( vo.rwObjId.Equals("DJ_8") || vo.rwObjId.Equals("DJ_9") || vo.rwObjId.Equals("DJ_10") || vo.rwObjId.Equals("DJ_11") )
			{
				_shortRtn = StrLoader.instance.getString("ED_Item_S4");
				_shortRtn = string.Format(_shortRtn, service.f_getItem(vo.rwObjId).itemName);
			}
			else
			{
				_shortRtn = service.f_getItem( vo.rwObjId ).itemName;
			}
		}
		else if( vo.rwObjId.Contains("R_") )
		{
			// rwUnlock picks ED_Item_S3 and returns early, without the count suffix.
			if(!vo.rwUnlock)
			{
				_shortRtn = string.Format(StrLoader.instance.getString("ED_Item_S2"), service.f_getRole( vo.rwObjId ).name );
			}
			else
			{
				return string.Format(StrLoader.instance.getString("ED_Item_S3"), service.f_getRole( vo.rwObjId ).name );
			}
		}
		else if( vo.rwObjId.Contains("ZJ_") )
		{
			if(!vo.rwUnlock)
			{
				_shortRtn = string.Format(StrLoader.instance.getString("ED_Item_S2"), service.f_getVehicle( vo.rwObjId ).name );
			}
			else
			{
				return string.Format(StrLoader.instance.getString("ED_Item_S3"), service.f_getVehicle( vo.rwObjId ).name );
			}
		}
		else
		{
			return "????";
		}

		// Example: an item reward with rwCount 3 yields the item text followed by ED_S4 formatted
		// with 3.
		return _shortRtn + string.Format(StrLoader.instance.getString("ED_S4"), vo.rwCount);
	}


	/** Adjust model's rotation and create it.*/
	private IEnumerator AdjustmentModelWindow(string id, bool isSpin)
	{

		// The model is shown at 0.75 scale, and rotation starts one frame after SetModel.
		Vector3 theLocalScale = new Vector3(0.75f, 0.75f, 0.75f);
		m_CModelWindow.SetModel(id, true, theLocalScale);
		
		yield return null;
		
		if(isSpin)
		{
			m_CModelWindow.Ani_AutoRotation(new Vector3(0, 0.1f, 0));
			yield return null;
		}
	
	}

	private void PopupWindowInStack()
	{
		// When the window stack returns nothing, an error is logged and the game state falls back
		// to ReturnBeforeStart.
		if(null == CWindowManager.PopWindow())
		{
			Logcat.LogError("get null from stack");
			
			CGame.instance.ChangeGameState(EnumGameState.ReturnBeforeStart, base.gameObject);
		}
	}

	private void leaveImpl()
	{
		toFTL();
	}

	private void leave()
	{
		try2StartLW();
	}

	/** Play animation to show what you got.*/
	private IEnumerator PlayGetGift( float time )
	{
		// StartCoroutine runs this coroutine up to its first yield at once, so stopAnim is already
		// false when bingo_IE_item's waiting loop first checks it.
		stopAnim = false;
		
		m_GiftTypes[m_LastIndex].m_Sprite.gameObject.SetActive( false );
		
		yield return null;
		
		yield return null;
		

		// Every draw starts the highlight at index 0.
		int curtIndex = 0;
		float startTime = Time.time;
		
		while(true)
		{
			m_GiftTypes[curtIndex].m_Sprite.gameObject.SetActive( true );
			
			yield return new WaitForSeconds( 0.1f );
			
			// Stops only when the minimum time has passed and the highlight is on the server's
			// type. For example, with time 2.0 the highlight keeps cycling past the target, each
			// step taking at least 0.1 s plus a frame, until 2 s have passed, then stops the next
			// time the target is lit. The target stays visible afterwards.
			if(( Time.time -  startTime) > time && curtIndex == m_GiftTypeRet )
			{
				m_LastIndex = m_GiftTypeRet;
				
				stopAnim = true;
				
				break;
			}
			
			m_GiftTypes[curtIndex].m_Sprite.gameObject.SetActive( false );
			
			curtIndex++;
			// Wraps back to the first gift type after the last one.
			if( curtIndex > m_GiftTypes.Length - 1 )
			{
				curtIndex = 0;
			}
			
			yield return null;
		}

		yield return null;
	}

	/** Initialize everyday window.*/
	public void init4Daliy()
	{
		// The title shows the remaining free draws through ED_S5, or ED_S5_1 when none remain.
		int sc = Service.instance.da_todayAwardsSurplusAwards();
		
		if(sc > 0)
		{
			string str = StrLoader.instance.getString("ED_S5");
			str = string.Format(str, sc);
			
			m_txt_title.text = str;
		}
		else
		{
			string str = StrLoader.instance.getString("ED_S5_1");
			
			m_txt_title.text = str;
		}

		setDayInfo();
		
		// The model coroutine is started only while the object is active, because Unity cannot
		// start coroutines on an inactive object.
		if(this.gameObject.activeSelf)
		{
			StartCoroutine( AdjustmentModelWindow("DJ_7" , true ) );
		}
		
		UpdateStartBtnView();
	}

	protected void OnBtnsClick_Daliy(GameObject go)
	{
		CUIButton btn = go.GetComponent<CUIButton>();

		if (btn.m_BtnValue == ENUMBTNVALUE.BTN_1)//start to play again
		{
			bingo_Start( go );

			reflushPayPanel(false);
		} else if (btn.m_BtnValue == ENUMBTNVALUE.BTN_2)//leave
		{
			// Leaving resets the lottery counter and switches the percent text before handing off
			// to leaveImpl.
			Control_TurnTable.tt_resetTimesLottery();

			m_txt_percent.text = StrLoader.instance.getString("OpenBox_S17");

			leaveImpl();
		}

	}

	private void setDayInfo()
	{
		// today is the consecutive sign-in day count; the loop below shows checkmarks only for
		// indices below it.
		int today = Service.instance.da_getSignConsecutiveDays();
		List<Vo_DAInfo> infos = Service.instance.da_getDailyAwards();
		Logcat.Log(JsonTooles.write(infos));
		
		// Each day label reads infos[j], so infos must have at least as many entries as
		// m_dayCount.
		for (int j = 0; j < m_dayCount.Length; j++)
		{
			string str = StrLoader.instance.getString("ED_S3");
			str = string.Format(str, infos[j].signDaysCount);
			m_dayCount[j].text = str;
		}
		
		for (int j = 0; j < m_dayCount_gougou.Length; j++)
		{
			m_dayCount_gougou[j].gameObject.SetActive(j < today);
		}
		
		// The first number sprite shows day 0's count, and later sprites take only counts that
		// rise over the previous day, up to the length of m_bingoCount. For example, counts
		// 1,1,2,2,3 fill the sprites with 1, 2 and 3.
		SpriteTools.setPicNumber( m_bingoCount[0], infos[0].signDaysCount );
		
		int ind = 1;
		for (int n = 0; n < infos.Count - 1; n++)
		{
			if (infos[n + 1].signDaysCount > infos[n].signDaysCount && ind < m_bingoCount.Length )
			{
				
				SpriteTools.setPicNumber( m_bingoCount[ind], infos[n+1].signDaysCount );
				ind++;
			}
		}
		// Background tiers: days 1–2 light the first, 3–4 the second, and 5 or more the third; a
		// today of 0 leaves all three gray.
		m_bingoCount_bg[0].color =  today >= 1 && today < 3 ? orangeColor : grayColor;
		m_bingoCount_bg[1].color =  today >= 3 && today < 5 ? orangeColor : grayColor;
		m_bingoCount_bg[2].color =  today >= 5 ? orangeColor : grayColor;
	}	

	public bool try2Skip()
	{
		// Leaves and returns true when no free daily draws remain; otherwise it hides the loading
		// window and returns false.
		int sc = Service.instance.da_todayAwardsSurplusAwards();

		if(sc < 1)
		{
			leaveImpl();

			return true;
		}

		CLoadingWindow.hideLoadingWindow();

		return false;
	}
	
	private void UpdateStartBtnView_Daliy()
	{
		m_StartBtn.gameObject.SetActive(true);
		// Here the free count is today's remaining daily awards, whereas box mode uses held boxes.
		m_FreeCount = Service.instance.da_todayAwardsSurplusAwards();
		m_PayCount  = Control_TurnTable.tt_gemLotteryConsume();
		UpdateStartBtnView_Daliy(m_FreeCount,m_PayCount);
		
	}
	
	private void UpdateStartBtnView_Daliy( int theFreeCount, int theDiamond)
	{
		// While free draws remain, the button shows the count and leaving is disabled. Once they
		// run out, it shows the gem price and EveryDay_S2 hint, and the leave button is enabled
		// again.
		if(theFreeCount > 0)
		{
			string theStr = StrLoader.instance.getString("OpenBox_S7");
			theStr = string.Format(theStr,theFreeCount);
			
			m_StartBtn.m_Label.gameObject.SetActive (true);
			m_StartBtn.m_Label.text = theStr;
			
			m_StartBtn.m_Label2.gameObject.SetActive (false);
			m_StartBtn.m_Sprite.gameObject.SetActive (false);
			
			m_StartBtn.m_Labels[0].gameObject.SetActive(false);
			SetExitBtn (false);
		}
		else
		{
			m_StartBtn.m_Label.gameObject.SetActive (false);
			m_StartBtn.m_Label2.gameObject.SetActive (true);
			m_StartBtn.m_Sprite.gameObject.SetActive (true);
			
			m_StartBtn.m_Labels[0].gameObject.SetActive(true);
			m_StartBtn.m_Labels[0].text = StrLoader.instance.getString("EveryDay_S2");
			
			m_StartBtn.m_Label2.text = string.Format(StrLoader.instance.getString("OpenBox_S8"), theDiamond);
			

			SetExitBtn (true);
		}
		
	}

	private void try2StartLW()
	{
		// Starts the last-week top list request for the current player.
		string _playerID = Service.instance.p_getPlayerBasic().voPlayerInfo.playerId;
		
		StartCoroutine(loadTop( _playerID ));
	}

	public void toFTL()
	{
		// Hands off to CLastWeekTopListWindow.toFTL, then disables this window.
		CLastWeekTopListWindow.toFTL ();
		
		CWindowManager.DisableWindow (m_WindowID, this.gameObject );
	}

	private IEnumerator loadTop(string playerID)
	{
    	// The request carries a new GUID, asks for the last-week top-10 type from topId 0, and is
    	// sent as compressed JSON.
    	Vo_RP_GetTops _vo = new Vo_RP_GetTops(System.Guid.NewGuid().ToString());
		
		_vo.topTypeId = "TypeID_lastWeekTop10";//when use the get location interface,set last week type id
       	_vo.playerId = playerID;
		_vo.topId = "0";
		
		Vo_RP_GetTops.setLocation( _vo, null );
		
		string requestJson = JsonTooles.write (_vo);
		
		byte[] sendBytes = ZipUtil.CompressIt (requestJson);

		// Returns the coroutine built by WebUtil.http. Only a response that decompresses to a
		// non-empty string with at least one entry opens the top-list window; every other outcome,
		// including both failure callbacks, ends in toFTL.
		return WebUtil.http( Top_Loader<Vo_TopData>.instance.Url_GetTopInfo, sendBytes,
		                     (WWW www) =>
		{
			if(www.bytes != null && www.bytes.Length > 0)
			{
				string _responseStr = ZipUtil.Uncompress2Str(www.bytes);
				
				if(!string.IsNullOrEmpty(_responseStr))
				{
					Vo_Response_Top < Vo_TopData > _listInfo = JsonTooles.read< Vo_Response_Top< Vo_TopData > >(_responseStr);
					
					bool isValid = _listInfo.data != null && _listInfo.data.Count > 0;
					if( isValid )
					{
						Logcat.Log("CLastWeekTopListWindow start!");
						//get data,charge topid
						CLastWeekTopListWindow _win = CWindowManager.EnableWindow(ENUMWINDOWID.Win_LastWeekTopList, this.gameObject) as CLastWeekTopListWindow;
						// top_SetData is started on the top-list window, so that window's object
						// runs the coroutine.
						_win.StartCoroutine (_win.top_SetData( _listInfo.data, playerID ));
					}
					else
					{
						toFTL();
					}
				}
				else
				{
					toFTL();
				}
			}
			else
			{
				toFTL();
			}
		},
		                     (WWW www) => {
			Logcat.LogError("request failed");
			toFTL();
		},
		                     (WWW www) => {
			toFTL();
		} ) ;
	}

	private IEnumerator getGoodLuckName()
	{
		// The label is cleared first so old names don't linger during the request, which starts
		// one frame later.
		m_GoodLuckLabel.text = string.Empty;
		
		yield return null;
		
		StartCoroutine( RequestLuckNames() );
	}
	
	private void OnGetName( string[] theNames )
	{
		// Each name gets a randomly picked template OpenBox_S1n, with n from 1 to the name count.
		// For example, with 3 names each uses OpenBox_S11, OpenBox_S12 or OpenBox_S13.
		int theCount = theNames.Length;
		string theContent = string.Empty;
		for(int i = 0; i < theCount; ++i)
		{
			theContent += string.Format( StrLoader.instance.getString("OpenBox_S1"+GetRandowstrIndex( theCount )), theNames[i]);
		}
		
		m_GoodLuckLabel.text = theContent;
		
		m_ItweenFSM.SendEvent("g_EvtAppear");
	}
	
	private int GetRandowstrIndex( int theMax )
	{
		// Unity's int Random.Range excludes the upper bound, so theMax + 1 makes theMax reachable.
		return Random.Range( 1, theMax + 1 );
	}
	
	private IEnumerator RequestLuckNames()
	{
		// Builds the luck-names URL from 5 and the URI-escaped player name. A non-empty JSON
		// string array goes to OnGetName; errors and empty bodies are only logged.
		return WebUtil.httpGet( string.Format( Top_Loader< Vo_TopData >.instance.Url_RequestLuckNames, 5 , System.Uri.EscapeDataString( Service.instance.p_getPlayerBasic().voPlayerInfo.palyerName ) ) ,
		                       (WWW www) =>
		{
			if(www.bytes != null && www.bytes.Length > 0)
			{
				string _str = System.Text.Encoding.UTF8.GetString( www.bytes );
				
				if(!string.IsNullOrEmpty(_str))
				{
					string[] _listInfo = JsonTooles.read<string[]> ( _str ); 
					if(_listInfo.Length >= 1)
					{
						OnGetName( _listInfo );
					}
				}
			}
			else
			{
				Logcat.LogError("get null data");
			}
		},
		                       (WWW www) => {
			Logcat.LogError(www.error);
		},
		                       (WWW www) => {
			Logcat.LogError("failed");
		} ,
		                       false, 0);
	}

	public void init4OpenBox()
	{
		// Relabels the second button with OpenBox_S3 for box mode and shows the DJ_7 model.
		m_txt_title.text = "...";
		m_btns[1].SetText(StrLoader.instance.getString("OpenBox_S3"));
		StartCoroutine( AdjustmentModelWindow("DJ_7" , true ) );
	}

	protected void OnBtnsClick_Openbox(GameObject go)
	{
		CUIButton btn = go.GetComponent<CUIButton>();

		if (btn.m_BtnValue == ENUMBTNVALUE.BTN_1)//start to play again
		{
			bingo_Start( go );
			reflushPayPanel(false);
		} else if (btn.m_BtnValue == ENUMBTNVALUE.BTN_2)//leave
		{
			// Box mode leaves to the game-over window instead of the top list.
			Control_TurnTable.tt_resetTimesLottery();

			m_txt_percent.text = StrLoader.instance.getString("OpenBox_S17");
			//open gameover window
			CWindowManager.EnableWindow(ENUMWINDOWID.Win_GameOver, this.gameObject);
			CWindowManager.DisableWindow (m_WindowID, this.gameObject );
		}
	}

	private void UpdateStartBtnView_Openbox()
	{
		m_LeaveBtn.gameObject.SetActive(true);
		
		m_FreeCount = CGame.instance.m_PlayingParams.HaveBoxCount();
		m_PayCount = Control_TurnTable.tt_gemLotteryConsume();
		
		UpdateStartBtnView_Openbox(m_FreeCount,m_PayCount);
		
	}
	
	private void UpdateStartBtnView_Openbox( int theFreeCount, int theDiamond)
	{
		// Same rule as the daily layout, except that m_Label3 carries the paid hint; the start
		// button is also reactivated at the end.
		if(theFreeCount > 0)
		{
			string theStr = StrLoader.instance.getString("OpenBox_S7");
			theStr = string.Format(theStr,theFreeCount);
			
			m_StartBtn.m_Label.gameObject.SetActive (true);
			m_StartBtn.m_Label.text = theStr;
			
			m_StartBtn.m_Label2.gameObject.SetActive (false);
			m_StartBtn.m_Label3.gameObject.SetActive (false);
			m_StartBtn.m_Sprite.gameObject.SetActive (false);
			SetExitBtn (false);
		}
		else
		{
			m_StartBtn.m_Label.gameObject.SetActive (false);
			m_StartBtn.m_Label2.gameObject.SetActive (true);
			m_StartBtn.m_Sprite.gameObject.SetActive (true);
			
			m_StartBtn.m_Label2.text = string.Format(StrLoader.instance.getString("OpenBox_S8"), theDiamond);
			
			m_StartBtn.m_Label3.gameObject.SetActive (true);
			m_StartBtn.m_Label3.text = StrLoader.instance.getString("OpenBox_S16");

			SetExitBtn (true);
		}
		m_StartBtn.gameObject.SetActive(true);
		
	}

	private void InitPlayerIcons()
	{
		// Fills the first c_SurpassPlayerCount icons from the surpass list and clears the rest. A
		// null male value counts as male; otherwise it is parsed with bool.Parse.
		List<Vo_Top<Vo_TopData>> surpassList = CGame.instance.m_PlayingParams.GetSurpassList();
		int surpassCount = surpassList.Count;
		
		Logcat.LogError( "surpassList.count= " + surpassCount );
		Logcat.LogError( "m_SurpassPlayerIcons.count= " + m_SurpassPlayerIcons.Length );
		
		for(int i = 0; i < c_SurpassPlayerCount; ++i)
		{
			if(i < surpassCount)
			{
				bool _isMale = true;
				
				if(surpassList[i].male != null)
				{
					_isMale = bool.Parse((surpassList[i].male));
				}
				m_SurpassPlayerIcons[i].SetView( _isMale? CSurIconView.iconType._maleIcon: CSurIconView.iconType._femaleIcon, surpassList[i]);
				
				if(!string.IsNullOrEmpty(surpassList[i].icon))
				{
					// The loop variable is copied so the download callback uses this slot, not the
					// value i holds when the callback runs.
					int iconIndex = i;
					PicDler.instance.DlWithCache( surpassList[i].icon, surpassList[i].playerId + ".png",
					                             (WWW www) => {
						
						StartCoroutine( PicDler.loadTexture( PicDler.instance.shader_face, m_SurpassPlayerIcons[iconIndex].m_IconTrans, www.texture, c_IconSize, false ) );
					} );
				}
				else
				{
					// Without an icon URL, the default male or female texture is used.
					StartCoroutine( PicDler.loadTexture( PicDler.instance.shader_face, m_SurpassPlayerIcons[i].m_IconTrans, _isMale? CGame.instance.m_Txu_Male:CGame.instance.m_Txu_Female, c_IconSize, false ) );
				}
			}
			else
			{
				m_SurpassPlayerIcons[i].SetView( CSurIconView.iconType.None, null);
			}
		}
		
		CGame.instance.m_PlayingParams.ClearSurpassList();
	}

	private void reflushPayPanel(bool isReflushPercent)
	{
		// When tt_gemLottery4ShowZJ13 is true, the pay panel replaces the free panel in daily
		// mode, or the CY panel in box mode, and the ZJ_13 vehicle info is shown. The luck panel
		// is on only in box mode.
		bool show = Control_TurnTable.tt_gemLottery4ShowZJ13();
		
		if(ENUMOPENFROM_BINGO.DALIY == m_OpenReason)
		{
			panel_free.gameObject.SetActive(!show);
			panel_pay.gameObject.SetActive(show);
			panel_CY.gameObject.SetActive(false);
			panel_Luck.gameObject.SetActive(false);
		}
		else if(ENUMOPENFROM_BINGO.GOTBOX == m_OpenReason)
		{
			panel_CY.gameObject.SetActive(!show);
			panel_pay.gameObject.SetActive(show);
			panel_Luck.gameObject.SetActive(true);
			panel_free.gameObject.SetActive(false);
		}
		
		if(show)
		{
			Vo_Vehicles vv = Service.instance.f_getVehicle("ZJ_13");
							
			viv.SetInfo(vv, new Vo_EntyVehicles(vv.id));
			
			if(isReflushPercent)
			{
				reflushPercent();
			}
		}
		
		fillText();
	}

	private void reflushPercent()
	{
		// The shown percentage is tt_gemLotteryCAdd4V() plus 15, truncated to int; for example,
		// 22.7 gives 37.
		int p = (int)(Control_TurnTable.tt_gemLotteryCAdd4V() + 15);
		Beh_DNumber num = m_txt_percent.GetComponent<Beh_DNumber>();
		num.Set(p,
		        ()=>{
			num.setText( string.Format( StrLoader.instance.getString("OpenBox_S6_3") , p ) );
		},
					()=>{},
					()=>{
			num.setText( string.Format( StrLoader.instance.getString("OpenBox_S6_3") , p ) );
		});
	}

	public void starfly()
	{
		// Clones the star icon next to the original, spins it at 2 rotations per second about Y,
		// and tweens it over 1 s to the end icon's x and y at z -500. flyCallback then destroys
		// it.
		if(panel_pay.gameObject.activeSelf)
		{
			GameObject gobj = Instantiate(icon_Star.gameObject) as GameObject;
			gobj.gameObject.SetActive(true);
			gobj.name = "flyingStar";
			gobj.transform.parent = icon_Star.gameObject.transform.parent;
			gobj.transform.localPosition = icon_Star.transform.localPosition;
			gobj.GetComponent<UISprite>().MakePixelPerfect();
			
			Spin starspin = gobj.AddComponent<Spin>();
			starspin.rotationsPerSecond = new Vector3(0, 2, 0);
			tp = gobj.AddComponent<TweenPosition>();
			tp.from = gobj.transform.localPosition + new Vector3(
				0,
				0, 
				0);
			tp.to = new Vector3(icon_Star_End.transform.localPosition.x,icon_Star_End.transform.localPosition.y,-500);
			tp.duration = 1;
			
			tp.SetOnFinished(new EventDelegate.Callback(flyCallback)); 
		}
	}
	
	private void flyCallback()
	{
		if(tp != null)
		{
			Destroy(tp.gameObject);
		}
		// Refreshing with true restarts the percent counter once the star has landed.
		reflushPayPanel(true);
	}

}
