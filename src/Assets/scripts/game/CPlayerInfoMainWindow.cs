/*
 * Shows the player's main info screen. Creation loads a snapshot from Service.sgd_openSGD and
 * draws everything from it: the role and vehicle buttons, the item check buttons with price and
 * owned count, the fly-effect banner, the addition view and a 3D model of the role, mounted on its
 * vehicle if there is one. Navigation buttons change the game state or open other windows. Item
 * clicks call Service.sgd_chooseSGD or Service.sgd_use_DJ21; on error they show a prompt for the
 * first error, otherwise they redraw this window, the top-right window and the mission panel. The
 * snapshot is cached in m_VoChange, and item clicks read their ids from it, so a refresh must run
 * before any item click.
 */
using UnityEngine;

public class CPlayerInfoMainWindow : CWindow
{
	/// <summary>
	/// Sprite used on the vehicle button when the player has no current vehicle.
	/// </summary>
	const string s_DefaultVehicle = "ZJ_-1";
	const string s_DefaultGoddess = "G_-1";
	/// <summary>
	/// Banner icons: the first is for a force-max reward and the second for a pumped vehicle, while
	/// a pumped item uses its own id as its sprite.
	/// </summary>
	const string s_IconSprite1 = "tili";
	const string s_IconSprite2 = "DJ_21";

	//left
	public CUIButton[] m_Btns;
	/// <summary>
	/// Listed in the same order as the snapshot's sgProps. Index 0 shows no owned count.
	/// </summary>
	public CUIButton[] m_CheckBtns;
	/// <summary>
	/// Banner button for the last reward. It must carry a TweenTransform, which SetFlyBtn reads
	/// without a null check.
	/// </summary>
	public CUIButton m_FlyEffect;
	public CAdditionInfo m_AdditionView;
	public UISprite hand;

	/// <summary>
	/// Snapshot from the last UpdateCheckBoxsView. OnBuyBtnsClick and GetItemIndex read item ids
	/// from it.
	/// </summary>
	Vo_CallBackChange m_VoChange;

	//模特
	public Transform m_ModelContainer;
	/// <summary>
	/// Parent of both models after adjustModel. It is turned 30 degrees while mounted.
	/// </summary>
	public Transform m_Scale;
	public GameObject m_RoleModel;
	public GameObject m_CarrierModel;

	//任务信息
	public CMissionPanel mMissionPanel;

	public CPlayerInfoMainWindow():base()
	{
	}


	
	public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender , CWindow.DgtOnWindowActive callBackAfterActive)
	{
		// 创建窗口相关信息

		if(false == base.OnCreateWindow(theEunmWindowID,gObjSender,callBackAfterActive)) return false;

		// RefreshWindow next fills m_VoChange, which item clicks depend on.
		this.fillText ();
		
		// 刷新窗口信息		
		this.RefreshWindow();
		
		return true;			
	}

	public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID,GameObject gObjSender , CWindow.DgtOnWindowActive callBackAfterActive)
	{
		// 禁用窗口相关信息

		if(false == base.OnDisableWindow(theEunmWindowID,gObjSender,callBackAfterActive)) return false;

		return true;	
	}

	void Start()
	{
		// Navigation buttons keep the default handler; the item buttons below are sent to
		// OnBuyBtnsClick instead.
		ListenBtnsClick (m_Btns);

		ListenBtnsClick (m_CheckBtns, OnBuyBtnsClick);

		Analysisor.sendEvt ("Event_CPlayerInformationMainWindow_Open");
	}


	protected override void OnBtnsClick(GameObject go)
	{
		CUIButton thebtn = go.GetComponent<CUIButton>();

		switch(thebtn.m_BtnValue)
		{
		case ENUMBTNVALUE.BTN_1:	//开始游戏
			CGame.instance.ChangeGameState(EnumGameState.LevelStory, gameObject);
			break;
		case ENUMBTNVALUE.BTN_2:	// 返回
			// If the window stack gives nothing back, it logs the error and falls back to the
			// ReturnBeforeStart state.
			if (null == CWindowManager.PopWindow ()) {
				Logcat.LogError ("get null from stack");
				CGame.instance.ChangeGameState(EnumGameState.ReturnBeforeStart,gameObject);
			}
			break;
		case ENUMBTNVALUE.BTN_3:	//商店
			CStoreMainWindow storeWindow = (CStoreMainWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_Store, gameObject);
			//商店固定商品ID数组
			storeWindow.open(ENUMBTNVALUE.BTN_1, null);
			break;
		case ENUMBTNVALUE.BTN_4:	//主角

			// The role, vehicle and goddess buttons all open the same bottom window and pick page
			// 0, 1 or 2 through mp_CurtWindowIndex.
			CRoleBottomWindow roleWindow = (CRoleBottomWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_RoleBottomWindow, gameObject);
			roleWindow.mp_CurtWindowIndex = 0;

			break;
		case ENUMBTNVALUE.BTN_5:	//载具

			CRoleBottomWindow roleWindow1 = (CRoleBottomWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_RoleBottomWindow, gameObject);
			roleWindow1.mp_CurtWindowIndex = 1;
			
			break;
		case ENUMBTNVALUE.BTN_6:	//女神

			CRoleBottomWindow roleWindow2 = (CRoleBottomWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_RoleBottomWindow, gameObject);
			roleWindow2.mp_CurtWindowIndex = 2;
			
			break;
		case ENUMBTNVALUE.BTN_7:	//任务列表

			CWindowManager.EnableWindow(ENUMWINDOWID.Win_MissionInfoList, gameObject);

			break;
		}

	}

	/// <summary>
	/// m_Btns[3] is the role button and m_Btns[4] the vehicle button. With no vehicle, the vehicle
	/// label pulses and the hand pointer is shown.
	/// </summary>
	void UpdateTopBtnView(Vo_CallBackChange _vo)
	{
		TweenScale thets;
		//RT
		m_Btns[3].m_Label.text 
			= Service.instance.f_getRole(_vo.voPlayerInfo.currRoleId).name;
		m_Btns[3].m_Sprite.spriteName = _vo.voPlayerInfo.currRoleId;
		m_Btns[3].m_Sprite.MakePixelPerfect();
		//LT
		if (string.IsNullOrEmpty(_vo.voPlayerInfo.currVehicleId))
		{
			m_Btns[4].m_Label.text = StrLoader.instance.getString("CarrierWindow_S7");

			// An existing tween is removed first, so repeated refreshes don't stack TweenScale
			// components.
			thets = m_Btns[4].m_Label.gameObject.GetComponent<TweenScale>();
			if(thets != null)
			{
				Destroy(thets);
			}

			// Pulses the label between scale 1 and 1.1, ping-ponging every 0.5 s.
			thets = m_Btns[4].m_Label.gameObject.AddComponent<TweenScale>();
			thets.from = Vector3.one;
			thets.to = Vector3.one * 1.1f;
			thets.style = UITweener.Style.PingPong;
			thets.duration = 0.5f;

			hand.gameObject.SetActive(true);

			m_Btns[4].m_Sprite.spriteName = s_DefaultVehicle;
		}
		else
		{
			thets = m_Btns[4].m_Label.gameObject.GetComponent<TweenScale>();
			if(thets != null)
			{
				Destroy(thets);
				// The removed tween may have stopped mid-pulse, for example at 1.05, so the scale
				// is set back to 1.
				m_Btns[4].m_Label.transform.localScale = Vector3.one;
			}

			hand.gameObject.SetActive(false);

			m_Btns[4].m_Label.text 
				= Service.instance.f_getVehicle(_vo.voPlayerInfo.currVehicleId).name;

			m_Btns[4].m_Sprite.spriteName = _vo.voPlayerInfo.currVehicleId;
		}
		// Resizes the sprite to its new image in either branch.
		m_Btns[4].m_Sprite.MakePixelPerfect();
	}

	public override void RefreshWindow()
	{
		//回来任务面板放在这里
		UpdateCheckBoxsView ();
		mMissionPanel.SetData ();
	}

	void UpdateCheckBoxsView()
	{
		// A fresh snapshot is taken on every refresh and cached for the click handlers.
		Vo_CallBackChange thetd = Service.instance.sgd_openSGD ();
		m_VoChange = thetd;
		m_Btns[3].m_Sprites[0].gameObject.SetActive(thetd.showTip_R);
		m_Btns[4].m_Sprites[0].gameObject.SetActive(thetd.showTip_V);


		int index;
		int itemcount;
		Vo_Item theItem;
		
		int thecount = thetd.sgProps.Count;
		// Indexes m_CheckBtns by the sgProps position, so there must be at least as many check
		// buttons as props.
		for(  index=0 ; index<thecount ; index++ )
		{
			CUIButton thebtn = m_CheckBtns[index];
			theItem = Service.instance.f_getItem(thetd.sgProps[index].itemId);	
			//价格皆为钻石
			thebtn.m_Label.text = theItem.gold.ToString() ;
			thebtn.m_Label2.text = theItem.itemName;
			thebtn.m_Label3.text = theItem.des;

			// Owned counts come from ownItemsH, keyed by item id. A missing entry gives null and
			// so a count of 0.
			if(index > 0)//技能道具才显示数量
			{
				Vo_EntyItem ownItem = (Vo_EntyItem)thetd.voPlayerInfo.ownItemsH[thetd.sgProps[index].itemId];
				itemcount = ownItem != null ? ownItem.count : 0;
				SetItemNum(thebtn, itemcount);
			}

			thebtn.m_Sprite.spriteName = thetd.sgProps[index].itemId;

			thebtn.m_Sprite.MakePixelPerfect ();
		}
		// Plain refreshes show the banner without animation; only OnFlyBtnClick replays it.
		SetFlyBtn (thetd,false);
		UpdateTopBtnView (thetd);
		m_AdditionView.SetVal (thetd);

		SetModelView (thetd);

	}

	/// <summary>
	/// Writes the count into the first label, if any. Sprite 0 is shown for zero and sprite 1
	/// otherwise; for example, a count of 3 hides sprite 0 and shows sprite 1.
	/// </summary>
	void SetItemNum(CUIButton btn, int theNum)
	{
		if(btn.m_Labels.Length>0)btn.m_Labels[0].text = theNum.ToString();
		bool isZero = 0 == theNum ? true : false;
		btn.m_Sprites[0].gameObject.SetActive(isZero);
		btn.m_Sprites[1].gameObject.SetActive(!isZero);
	}

	/// <summary>
	/// Returns the index of the first sgProps entry whose id matches. It returns 0 both for a match
	/// at index 0 and when nothing matches.
	/// </summary>
	int GetItemIndex(string itemID)
	{
		int index = 0;
		int itemCount = m_VoChange.sgProps.Count;
		for( int i = 0 ; i < itemCount ;i++ )
		{
			if(m_VoChange.sgProps[i].itemId.Equals(itemID))
			{
				index = i;
				break;
			}
		}
		return index;
	}

	/// <summary>
	/// Adds up the gold of each preUseItem, so items at 10 and 5 give 15. A null list gives 0.
	/// </summary>
	int GetConResumeCount(Vo_CallBackChange theVo)
	{
		int count = 0;
		if(null != theVo.preUseItem)
		{
			int maxCount = theVo.preUseItem.Count;
			for( int i=0 ; i<maxCount ; i++)
			{
				count += theVo.preUseItem[i].gold;
			}
		}
		return count;
	}

	/// <summary>
	/// BTN_1 to BTN_5 map to sgProps[1] to sgProps[5]. NONE runs the fly action and leaves
	/// theItemId empty, so sgd_chooseSGD is skipped but the redraw below still runs.
	/// </summary>
	void OnBuyBtnsClick(GameObject go)
	{
		CUIButton thebtn = go.GetComponent<CUIButton>();
		string theItemId = string.Empty;

		switch(thebtn.m_BtnValue)
		{
		case ENUMBTNVALUE.BTN_1:			//吉雪针
			theItemId = m_VoChange.sgProps[1].itemId;
			Analysisor.sendEvt( "Event_CPlayerInformationMainWindow_JiXueZhen", theItemId );
			break;
		case ENUMBTNVALUE.BTN_2:			//报阵炸弹
			theItemId = m_VoChange.sgProps[2].itemId;
			Analysisor.sendEvt( "Event_CPlayerInformationMainWindow_BaoZouZhaDan", theItemId );
			break;
		case ENUMBTNVALUE.BTN_3:			//强柴
			theItemId = m_VoChange.sgProps[3].itemId;
			Analysisor.sendEvt( "Event_CPlayerInformationMainWindow_QiangChai", theItemId );
			break;
		case ENUMBTNVALUE.BTN_4:			//炼机
			theItemId = m_VoChange.sgProps[4].itemId;
			Analysisor.sendEvt( "Event_CPlayerInformationMainWindow_LianJI", theItemId );
			break;
		case ENUMBTNVALUE.BTN_5:			//龙胆（加速）
			theItemId = m_VoChange.sgProps[5].itemId;
			Analysisor.sendEvt( "Event_CPlayerInformationMainWindow_LianJI", theItemId );
			break;
		case ENUMBTNVALUE.NONE:
			OnFlyBtnClick();
			Analysisor.sendEvt( "Event_CPlayerInformationMainWindow_ShenMI", theItemId );
			break;
		}
		if(string.Empty != theItemId)
		{
			Vo_CallBackChange thetd = Service.instance.sgd_chooseSGD(theItemId);
			// Only the first error is checked. An unlisted code shows no prompt, but the method
			// still returns before redrawing.
			if(thetd.error.Count > 0)
			{
				string theError = thetd.error[0];
				switch(theError)
				{
				case "exception_1":
					PromptWindowManger.showCPromptWindow_needGold(theError, gameObject);
					break;
				case "exception_9":
					PromptWindowManger.showCPromptWindow_needGem(theError, gameObject);
					break;
				case "exception_2":
					PromptWindowManger.showCPromptWindow_needBuy(theError);
					break;
				}
				return;
			}
		}

		// Runs after a successful choice, and also after the NONE path, which has already redrawn
		// inside OnFlyBtnClick.
		UpdateCheckBoxsView();
		CTopRightWindow wind = (CTopRightWindow)CWindowManager.GetWindow (ENUMWINDOWID.Win_TopRight);
		wind.RefreshWindow();

		//刷新任务面板
		mMissionPanel.SetData ();
	}

	void OnFlyBtnClick()
	{
		// Uses the same error handling as the item path. A failure leaves the window as it was.
		Vo_CallBackChange thetd = Service.instance.sgd_use_DJ21();
		
		if(thetd.error.Count > 0)
		{
			string theError = thetd.error[0];
			switch(theError)
			{
			case "exception_1":
				PromptWindowManger.showCPromptWindow_needGold(theError, gameObject);
				break;
			case "exception_9":
				PromptWindowManger.showCPromptWindow_needGem(theError, gameObject);
				break;
			case "exception_2":
				PromptWindowManger.showCPromptWindow_needBuy(theError);
				break;
			}
			return;
		}
		
		// Passing true replays the banner animation for this reward.
		SetFlyBtn (thetd, true);
		UpdateTopBtnView (thetd);
		UpdateCheckBoxsView();
		CTopRightWindow wind = (CTopRightWindow)CWindowManager.GetWindow (ENUMWINDOWID.Win_TopRight);
		wind.RefreshWindow();
	}

	/// <summary>
	/// Picks the first case that applies: force max, then pumped vehicle, then pumped item. For
	/// example, sgd_forceMax 0 with a pumped vehicle id gives text S3 and the second icon. If no
	/// case applies, the banner is hidden and its tween disabled.
	/// </summary>
	void SetFlyBtn(Vo_CallBackChange theVo, bool anim)
	{
		string desLabel = string.Empty;
		string theSpriteName = string.Empty;
		bool isShow = false;

		if( 0 < theVo.sgd_forceMax )
		{
			desLabel =  string.Format(StrLoader.instance.getString("CPlayerInfoMainWindow_S2"),theVo.sgd_forceMax);
			theSpriteName =  s_IconSprite1;
			isShow = true;
		}
		else if( !string.IsNullOrEmpty(theVo.sgd_pumpedVID) )
		{
			Vo_Vehicles theVhicle = Service.instance.f_getVehicle(theVo.sgd_pumpedVID) ;
			desLabel =  string.Format(StrLoader.instance.getString("CPlayerInfoMainWindow_S3"),theVhicle.name);
			theSpriteName =  s_IconSprite2;
			isShow = true;
		}
		else if( !string.IsNullOrEmpty(theVo.sgd_pumpedIID) )
		{
			Vo_Item theItem = Service.instance.f_getItem(theVo.sgd_pumpedIID);
			desLabel = string.Format(StrLoader.instance.getString("CPlayerInfoMainWindow_S4"),theItem.itemName) ;
			theSpriteName =  theItem.id;
			isShow = true;
		}

		TweenTransform tt = m_FlyEffect.GetComponent<TweenTransform>();

		if( !isShow )
		{
			tt.enabled=false;
			m_FlyEffect.gameObject.SetActive(false);
			return;
		}

		m_FlyEffect.m_Label.text = desLabel;
		m_FlyEffect.m_Sprite.spriteName = theSpriteName;
		m_FlyEffect.gameObject.SetActive(true);

		if(anim)
		{
			// Resetting before enabling makes the tween play again from its start.
			tt.ResetToBeginning();
			tt.enabled=true;
		}
	}

	//模特
	void SetModelView(Vo_CallBackChange vtd)
	{
		//destory old model
		DestroyObject (m_RoleModel);
		DestroyObject (m_CarrierModel);

		//set a new model
		m_RoleModel = CModelManager.instance.GetModel (vtd.voPlayerInfo.currRoleId, m_ModelContainer.gameObject);
		adjustModel (m_RoleModel.transform, m_Scale);
		PlayerAnimation theAnimationPlayer = m_RoleModel.GetComponent<PlayerAnimation> ();
		// Mounted case: the role plays its victory animation, the vehicle sits at the origin, the
		// role is moved to the mount point, the mount drives the role's animations, and the scale
		// node is turned 30 degrees.
		if (	vtd.voPlayerInfo.currVehicleId != null
			  && vtd.voPlayerInfo.currVehicleId.Length > 0) {//有坐骑, 才创建坐骑模型
						theAnimationPlayer.OnVictory ();
						m_CarrierModel = CModelManager.instance.GetModel (vtd.voPlayerInfo.currVehicleId, m_ModelContainer.gameObject);
						adjustModel (m_CarrierModel.transform, m_Scale);
						m_CarrierModel.transform.localPosition = new Vector3 (0, 0, 0);
						Mount mt = m_CarrierModel.GetComponent<Mount> ();
						// Uses world position, so the role lands on the mount point whatever its
						// parent transforms are.
						m_RoleModel.transform.position = mt.mountPoint.position;
						mt.InitializeAnimations (theAnimationPlayer);
						mt.OnRun ();
						m_Scale.localRotation = Quaternion.Euler (0, 30, 0);
		} else {//无坐骑, 角色模型原位置
						// With no vehicle, the role stays at the origin and the scale node has no
						// rotation.
						m_RoleModel.transform.localPosition = new Vector3 (0, 0, 0);
						m_Scale.localRotation = Quaternion.Euler (0, 0, 0);
				}

	}

	//创建角色模型时，调整 模型父亲节点，层级，和真是位置。
	void adjustModel (Transform tModel, Transform pScale)
	{
				// Reparents the model under pScale and puts it and its children on layer 8. It
				// also resets the scale to 1 and turns the model 180 degrees.
				tModel.parent = pScale;
				NGUITools.SetLayer (tModel.gameObject, 8);
				tModel.localScale = new Vector3 (1, 1, 1);
				tModel.localRotation = Quaternion.Euler (0, 180, 0);
	}
}
