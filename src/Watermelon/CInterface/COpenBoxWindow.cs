/*
 * Runs a box-opening lottery. Creation resets the lottery count unless the player is coming back
 * from the store, shows a spinning model, and sets up the start button for either a free box or a
 * gem price. Pressing start spends one box through the service. Two coroutines then run side by
 * side: PlayGetGift moves a highlight over the gift types until it stops on the awarded one and
 * sets stopAnim. bingo_IE_item waits for that flag and then shows the reward, refreshes the button
 * and flies a star. When the service returns an error, an alert opens that can send the player to
 * the store.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class COpenBoxWindow : CWindow
{
	/// <summary>
	/// Number of icon slots InitPlayerIcons fills, so m_SurpassPlayerIcons needs at least this many
	/// entries.
	/// </summary>
	private const int c_SurpassPlayerCount = 6;
	
	public UILabel	m_talkLable;
	
	public CUIButton[]	m_btns;	
	public UISprite		m_srcBG;
	public UILabel		m_txt_title;
	public UILabel		m_txt_BottomTitle;	
	public CUIButton 	m_StartBtn;
	public CUIButton	m_ExitBtn;

	private Clock		clock;
	
	public CRoleModelWindow	m_CModelWindow;
	public CSurIconView[]	m_SurpassPlayerIcons;
	public GameObject	m_ViewOnFromFdList;
	public GameObject	m_ViewOnGetBox;
	private ENUMOPENFROM_BINGO	m_OpenReason;	
	public UILabel	m_GoodLuckLabel;
	private	Color grayColor = new Color(148f/255f, 148f/255f, 148f/255f);
	private	Color orangeColor = new Color(255f/255f, 98f/255f, 21f/255f);
	public	PlayMakerFSM	m_ItweenFSM;
	public	CUIButton[]	m_GiftTypes;
	/// <summary>
	/// Index into m_GiftTypes for the current reward. PlayGetGift only stops when its cursor
	/// reaches this value, so it must be in range.
	/// </summary>
	private int		m_GiftTypeRet;
	/// <summary>
	/// Shared flag: PlayGetGift sets it, and bingo_IE_item polls it to know when the highlight has
	/// landed.
	/// </summary>
	private bool	stopAnim;
	/// <summary>
	/// Slot left lit by the previous round, which is hidden when the next round starts.
	/// </summary>
	private int		m_LastIndex;

	
	private int m_FreeCount;
	private int m_PayCount;
	private Vector2 c_IconSize = new Vector2(56,56);
	/// <summary>
	/// Static so the flag survives the window being closed. dlgCallBack sets it before opening the
	/// store, and the next OnCreateWindow clears it without resetting the lottery count.
	/// </summary>
	public static bool m_ToStore = false;
	TweenPosition	tp;

	// Check点击 Store返回
	public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{		
		if (!base.OnCreateWindow (theEunmWindowID, gObjSender, callBackAfterActive))
		{							
			return false;
		}		

		if(!m_ToStore)
		{
			Control_TurnTable.tt_resetTimesLottery();
			m_txt_percent.text = StrLoader.instance.getString("OpenBox_S17_1");
			Analysisor.sendEvt("Event_OpenBoxWin");
		}
		else
		{
			m_ToStore = false;
		}
		init();
		
		ListenBtnsClick( m_btns );
		reflushPayPanel(true);
		return false;
	}
	
	public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{
		if(!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive))
		{
			return false;
		}		
		return true;
	}
	
	public void init()
	{
		m_txt_title.text = "...";

		StartCoroutine( AdjustmentModelWindow("DJ_7", true) );
	}
	
	void UpdateStartBtnView()
	{
		m_StartBtn.gameObject.SetActive( true );
		
		// The free count comes from the playing parameters and the price from the turn-table gem
		// cost. SetOpenReason later reads m_FreeCount for its title.
		m_FreeCount = CGame.instance.m_PlayingParams.HaveBoxCount();
		m_PayCount = Control_TurnTable.tt_gemLotteryConsume();
		
		UpdateStartBtnView( m_FreeCount, m_PayCount );
	}
	
	// This overloaded version is using to refresh only once.
	void UpdateStartBtnView(int theFreeCount, int theDiamond)
	{
		// Free boxes show one label. Otherwise the price label, the gem sprite and an extra label
		// are shown. When the reason is GOTBOX, the exit button is hidden while free boxes remain.
		if( theFreeCount > 0)
		{
			string str = StrLoader.instance.getString( "OpenBox_S7" );
			
			str = string.Format( str, theFreeCount );
			
			m_StartBtn.m_Label.gameObject.SetActive( true );
			m_StartBtn.m_Label.text = str;
			m_StartBtn.m_Label2.gameObject.SetActive( false );
			m_StartBtn.m_Label3.gameObject.SetActive( false );
			m_StartBtn.m_Sprite.gameObject.SetActive( false );
			
			if( m_OpenReason == ENUMOPENFROM_BINGO.GOTBOX )
			{
				m_ExitBtn.gameObject.SetActive( false );
			}

			Analysisor.sendEvt("Event_OpenBoxWin_BingoFree");
		}
		else
		{
			
			
			
			m_StartBtn.m_Label.gameObject.SetActive( false );
			m_StartBtn.m_Label2.gameObject.SetActive( true );
			m_StartBtn.m_Sprite.gameObject.SetActive( true );
			m_StartBtn.m_Label2.text = string.Format( StrLoader.instance.getString( "OpenBox_S8" ), theDiamond );
			m_StartBtn.m_Label3.gameObject.SetActive( true );
			m_StartBtn.m_Label3.text = StrLoader.instance.getString( "OpenBox_S16" );

			if( m_OpenReason == ENUMOPENFROM_BINGO.GOTBOX )
			{
				m_ExitBtn.gameObject.SetActive( true );
			}

			Analysisor.sendEvt("Event_OpenBoxWin_BingoPay");
		}
	}
	
	void InitPlayerIcons()
	{
		List<Vo_Top<Vo_TopData>> surpassList = CGame.instance.m_PlayingParams.GetSurpassList();
		
		int cout = surpassList.Count;
		// Walks every slot, not only the entries. With 4 entries, slots 4 and 5 are set to None.
		for( int i = 0; i < c_SurpassPlayerCount; ++i )
		{
			if( i < cout )
			{			
				bool isMale = true;
				// male is a string. Null counts as male, and bool.Parse accepts only true or false
				// text.
				if(surpassList[i].male != null)
				{
					isMale = bool.Parse(surpassList[i].male);
				}
				
				m_SurpassPlayerIcons[i].SetView( isMale ? CSurIconView.iconType.Male : CSurIconView.iconType.Female, surpassList[i] );
				
				if(!string.IsNullOrEmpty(surpassList[i].icon))
				{
					// Copied into a local because the callback runs later, and the loop variable i
					// is shared across iterations.
					CSurIconView iconView = m_SurpassPlayerIcons[i];
					PicDler.instance.DlWithCache(surpassList[i].icon, surpassList[i].playerId+".png", delegate (WWW www)
					{
						StartCoroutine(PicDler.loadTexture(PicDler.instance.shader_face, iconView.m_IconTrans, 
						                                   www.texture, c_IconSize, false));
					});
				}
				else
				{
					StartCoroutine(PicDler.loadTexture(PicDler.instance.shader_face, m_SurpassPlayerIcons[i].m_IconTrans, 
					                                   isMale ? CGame.instance.m_Txu_Male : CGame.instance.m_Txu_Female, c_IconSize, false));
				}
			}
			else
			{
				m_SurpassPlayerIcons[i].SetView( CSurIconView.iconType.None, null );
			}
		}

		// Emptied after display so the next opening does not show the same players.
		CGame.instance.m_PlayingParams.ClearSurpassList();
	}
	
	public void bingo_Start(GameObject go)
	{
		// The spin lasts one second plus the random extra from getRandom_f(1.5f).
		float _f = 1f + RamdonFactory.instance().getRandom_f( 1.5f );
		StartCoroutine( bingo_IE_item(go, _f) );
		
	}
	
	IEnumerator bingo_IE_item(GameObject go, float time)
	{
		SoundManager.PlaySound("A5");
		
		// Spends one DJ_7. The result arrives here at once, holding either errors or the reward.
		Vo_CallBackChange cbVal = Service.instance.item_useItem("DJ_7", 1);
		
		if( cbVal.error.Count == 0 )
		{
			m_StartBtn.gameObject.SetActive( false );
			m_GiftTypeRet = Control_TurnTable.tt_rewardId2Type( cbVal.rewardChange.rwObjId );
			StartCoroutine(PlayGetGift(time));
			m_txt_title.text = "...";
			
			
			
			// For example, a time of 2 gives a 0.04 s wait per slot. The inner loop runs up to 49
			// waits, checking stopAnim before each, and the outer loop repeats until the flag is
			// set.
			float _theSlotTime = time / 50f;
			List<Vo_Reward> vrs_all = Service.instance.T_GetRewardList();
			
			while(true)
			{
				yield return null;
				if(stopAnim) break;
				for(int i = 0; i < 49; i++)
				{
					if(stopAnim) break;
					yield return new WaitForSeconds(_theSlotTime);
				}
			}
			Vo_Reward _vr = cbVal.rewardChange;
			
			yield return null;
			
			StartCoroutine(AdjustmentModelWindow( _vr.rwObjId, true ));
			
			m_txt_title.text = getReward(_vr);
			
			UpdateStartBtnView();
			
			// Rewards whose id contains RMB_ also open the good-luck window.
			if( _vr.rwObjId.Contains("RMB_") )
			{
				CGoodLuckWindow _win = (CGoodLuckWindow)CWindowManager.EnableWindow( ENUMWINDOWID.Win_GoodLuck, gameObject );
			}
			
			CWindow _topRight = CWindowManager.GetWindow( ENUMWINDOWID.Win_TopRight );
			_topRight.RefreshWindow();
			
			SoundManager.PlaySound("A8");
			
			starfly();
		}
		else
		{
			m_txt_title.text = StrLoader.instance.getString("OpenBox_S9");
			
			openAlert(cbVal);
		}
		
		// Runs on both the success and the error path.
		CWindow _topRight2 = CWindowManager.GetWindow( ENUMWINDOWID.Win_TopRight );
		_topRight2.RefreshWindow();
	}		
	
	void openAlert(Vo_CallBackChange cb)
	{
		CErrorAlertWindow _win = (CErrorAlertWindow)CWindowManager.EnableWindow( ENUMWINDOWID.Win_ErrorAlert, gameObject );
		// Only the first error id decides the alert text.
		_win.SetAlertInfoByErrID(cb.error[0], dlgCallBack);
	}
	
	public void dlgCallBack( ENUMBTNVALUE btnvalue )
	{
		// YES closes every window and opens the store on its BTN_2 page. Any other answer shows
		// the start button again.
		if( btnvalue == ENUMBTNVALUE.YES )
		{
			m_ToStore = true;
			
			CWindowManager.DisableAllWindow( gameObject );
			
			CStoreMainWindow Win_store = (CStoreMainWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_Store, gameObject);
			Win_store.open(ENUMBTNVALUE.BTN_2, null);
		}else{
			m_StartBtn.gameObject.SetActive( true );
		}
	}
	
	/// <summary>
	/// Prefixes are checked in this order: DJ_, R_, ZJ_. Roles and vehicles that are already
	/// unlocked return the ED_Item_S3 text with no count. Other matches get the ED_S4 count
	/// appended, and unknown ids give "????".
	/// </summary>
	string getReward(Vo_Reward vo)
	{
		Service s = Service.instance;
		string _str = null;
		if(vo.rwObjId.Contains("DJ_"))
		{
			
			if (vo.rwObjId.Equals("DJ_12"))
			{
				_str = StrLoader.instance.getString("ED_Item_S1");
			}
			
			else if (vo.rwObjId.Equals("DJ_8") ||
			    vo.rwObjId.Equals("DJ_9") ||
			    vo.rwObjId.Equals("DJ_10") ||
			    vo.rwObjId.Equals("DJ_11"))
			{
				_str = StrLoader.instance.getString("ED_Item_S4");
				_str = string.Format(_str, s.f_getItem(vo.rwObjId).itemName);				
			}
			else
			{
				_str = s.f_getItem(vo.rwObjId).itemName;
			}
		}
		else if(vo.rwObjId.Contains("R_"))
		{
			if(!vo.rwUnlock)
			{
				_str = string.Format(StrLoader.instance.getString("ED_Item_S2"), s.f_getRole(vo.rwObjId).name);
			}
			else
			{
				return string.Format(StrLoader.instance.getString("ED_Item_S3"), s.f_getRole(vo.rwObjId).name);
			}
		}
		else if(vo.rwObjId.Contains("ZJ_"))
		{
			if(!vo.rwUnlock)
			{
				_str = string.Format(StrLoader.instance.getString("ED_Item_S2"), s.f_getVehicle(vo.rwObjId).name);
			}
			else
			{
				return string.Format(StrLoader.instance.getString("ED_Item_S3"), s.f_getVehicle(vo.rwObjId).name);
			}
		}
		else
		{
			return "????";
		}
		
		return _str + string.Format(StrLoader.instance.getString("ED_S4"), vo.rwCount);
	}
	
	protected override void OnBtnsClick(GameObject go)
	{
		CUIButton cBtn = go.GetComponent<CUIButton>();
		
		// BTN_1 starts a draw, and BTN_2 resets the count and switches to the game-over window.
		if(cBtn.m_BtnValue == ENUMBTNVALUE.BTN_1)
		{
			bingo_Start(go);
			reflushPayPanel(false);
		}
		else if(cBtn.m_BtnValue == ENUMBTNVALUE.BTN_2)
		{
			Control_TurnTable.tt_resetTimesLottery();
			m_txt_percent.text = StrLoader.instance.getString("OpenBox_S17");
			CWindowManager.EnableWindow( ENUMWINDOWID.Win_GameOver, gameObject );
			CWindowManager.DisableWindow( m_WindowID, gameObject );
		}
	}
	
	/// <summary>
	/// UpdateStartBtnView runs first so m_FreeCount is current before the GOTBOX title formats it.
	/// </summary>
	public void SetOpenReason( ENUMOPENFROM_BINGO theReason )
	{
		m_OpenReason = theReason;
		
		UpdateStartBtnView();
		
		if( m_OpenReason == ENUMOPENFROM_BINGO.FDLIST )
		{
			m_txt_BottomTitle.text = StrLoader.instance.getString("OpenBox_S10");
			m_ViewOnFromFdList.SetActive( true );
			m_ViewOnGetBox.SetActive( false );			
		}
		else if(m_OpenReason == ENUMOPENFROM_BINGO.GOTBOX)
		{
			m_txt_BottomTitle.text = string.Format(StrLoader.instance.getString("OpenBox_S6"), m_FreeCount);
			m_ViewOnFromFdList.SetActive( false );
			m_ViewOnGetBox.SetActive( true );			
			
			InitPlayerIcons();
		}
	}
	
	IEnumerator AdjustmentModelWindow(string id, bool isSpin)
	{
		// Models are shown at three quarters scale, and isSpin adds a slow rotation about y.
		Vector3 ls = new Vector3( 0.75f, 0.75f, 0.75f);
		m_CModelWindow.SetModel( id, true, ls );
		yield return null;
		
		if(isSpin){
			
			m_CModelWindow.Ani_AutoRotation( new Vector3(0, 0.1f, 0) );		
			yield return null;
		}
	}
	
	void PopupWindowInStack()
	{
		// An empty stack sends the game back to ReturnBeforeStart.
		CWindow _popedWin = CWindowManager.PopWindow();
		if( null == _popedWin )
		{
			Logcat.LogError("get null from stack");
			CGame.instance.ChangeGameState( EnumGameState.ReturnBeforeStart, gameObject );
		}
	}

	/// <summary>
	/// Hides last round's highlight and waits two frames. It then lights one gift type about every
	/// 0.1 s, wrapping past the end. It stops only once more than time has passed and the cursor
	/// sits on m_GiftTypeRet, leaving that slot lit.
	/// </summary>
	IEnumerator PlayGetGift(float time)
	{
		stopAnim = false;
		m_GiftTypes[m_LastIndex].m_Sprite.gameObject.SetActive( false );
		yield return null;
		yield return null;
		int curtIndex = 0;
		float _startTime = Time.time;
		while(true)
		{
			m_GiftTypes[curtIndex].m_Sprite.gameObject.SetActive( true );
			yield return new WaitForSeconds (0.1f);
			if(Time.time - _startTime > time && curtIndex == m_GiftTypeRet)
			{
				m_LastIndex = m_GiftTypeRet;
				stopAnim = true;
				break;
			}
			
			m_GiftTypes[curtIndex].m_Sprite.gameObject.SetActive( false );
			curtIndex++;
			if(curtIndex >m_GiftTypes.Length-1)
			{
				curtIndex =0;
			}
			
			yield return null;
			
		}
		yield return null;
	}
	
	public UIPanel panel_pay;
	public UIPanel panel_free;
	public UILabel m_txt_percent;
	public vehicleInfoView viv;
	public UISprite icon_Star;
	public UISprite icon_Star_End;
	
	/// <summary>
	/// Reflushs the pay panel.
	/// </summary>
	/// <param name="isReflushPercent">是否是刷新主界面，如果是，则显示的时候需要动画</param>
	void reflushPayPanel(bool isReflushPercent)
	{
		//开关窗口，由新车ID控制
		bool show = Control_TurnTable.tt_gemLottery4ShowZJ13();
		panel_free.gameObject.SetActive(!show);
		panel_pay.gameObject.SetActive(show);
		if(show)
		{
			Vo_Vehicles vv = Service.instance.f_getVehicle("ZJ_13");
			viv.SetInfo(vv, new Vo_EntyVehicles(vv.id));
			if(isReflushPercent)
			{
				reflushPercent();
			}
			
		}
		//翻译
		fillText();
	}

	void reflushPercent()
	{
		// Adds 15 and truncates, so a value of 12.7 gives 27.
		int newData = (int)(Control_TurnTable.tt_gemLotteryCAdd4V() + 15f);
		Beh_DNumber ani = m_txt_percent.GetComponent<Beh_DNumber>();
		// The first and last callbacks both write the final formatted value, and the middle one
		// does nothing.
		ani.Set(newData, 
		        delegate{ ani.setText(string.Format(StrLoader.instance.getString("OpenBox_S6_3"), newData));},
		        delegate{},
		        delegate{ani.setText(string.Format(StrLoader.instance.getString("OpenBox_S6_3"), newData));}
		);
	}

	public void starfly()
	{
		// Only runs while the pay panel is visible. A copy of the star spins twice a second on y
		// and moves in one second to the end icon's x and y at depth -500.
		if(panel_pay.gameObject.activeSelf)
		{
			GameObject go = Instantiate(icon_Star.gameObject) as GameObject;
			go.gameObject.SetActive(true);
			go.name = "flyingStar";
			go.transform.parent = icon_Star.gameObject.transform.parent;
			go.transform.localPosition = icon_Star.transform.localPosition;
			go.GetComponent<UISprite>().MakePixelPerfect();
			//自转
			Spin spin = go.AddComponent<Spin>();
			spin.rotationsPerSecond = new Vector3(0, 2, 0);
			//移动
			TweenPosition tp = go.AddComponent<TweenPosition>();
			tp.from = go.transform.localPosition - new Vector3(00, 00, 0);
			tp.to = new Vector3(icon_Star_End.transform.localPosition.x, icon_Star_End.transform.localPosition.y, -500);
			tp.duration = 1;
			tp.SetOnFinished(flyCallback);
		}
	}

	/// <summary>
	/// Called when the star tween finishes. It refreshes the pay panel with the percent animation.
	/// </summary>
	void flyCallback()
	{
		Destroy( tp );
		reflushPayPanel(true);
	}
}
