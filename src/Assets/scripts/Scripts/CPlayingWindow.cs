/*
 * Drives the in-run HUD: score and star markers, gold, the car and girl buttons with their
 * cooldown bars, a combo panel whose stars fly into the score, a revive countdown, two door panels
 * that slide shut, timed DJ_1 and DJ_18 item buttons, and, when the stage id is "0", a panel
 * comparing the score with a downloaded leaderboard. OnCreateWindow sets the view up and
 * subscribes to player, mount, goddess and camera events; OnDisableWindow undoes this. Score
 * events reach OnAttributesChanged, which either updates the view at once or first flies an icon
 * to its target and updates in OnCollectAnimFinished. Update polls the road progress and, while
 * the doors are closing, the player state. Timers are kept in the shared Clock under fixed names,
 * so adding one under an existing name is preceded by removing the old one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

public class CPlayingWindow : CWindow {

	/// <summary>
	/// Name under which showRunCountDown registers the revive countdown with Clock;
	/// resetRunCountDown removes it by the countdown's objId instead.
	/// </summary>
	private const string CD_DeadRun = "CD_DeadRun";

	public Transform					m_Progress_Score;
	public CProgressBarLv3				m_Progress_Power;
	public UILabel						m_CurtTili;
	public UILabel						m_MaxTili;
	
	public Transform					m_Progress_liCheng;
	public UISlider			m_ProgressBar_CD_Girl;

	public	UISlider			m_ProgressBar_CD_Vehicle;

	public UISprite						m_ProgressBar_CD_GirFG;
	
	public UILabel						m_CoinsLabel;
	public UILabel						m_DoubleHitLabel;
	public	Beh_DNumber					m_ScoreLabel;
	public Beh_DNumber					m_ScoreLabel_B;

	public	Transform[]					starNum;
	public	Transform					lianJiAniPanel;
	
	string								nvShenName="{0}";
	/// <summary>
	/// Off-screen local position of the combo panel; lianJiAni slides the panel from here to zero
	/// and back.
	/// </summary>
	Vector3								org= new Vector3(1000, 0, 0);
	Color								grey = new Color(72f/255f,72f/255f,72f/255f);
	bool 								isModeWJ;
	public UISprite						icon_NvShen_bg;
	public UISprite						icon_NvShen_fg;
	public UISprite						icon_Oil;
	public UISprite						icon_Bg_PowerPanel;
	
	public	CUIButton					m_CarBtn;
	public	CUIButton					m_GirlBtn;
	public	PlayMakerFSM				m_GirlAnimCtrl;
	/// <summary>
	/// Set by OnCreateWindow and cleared by OnDisableWindow; while set, Update refreshes the road
	/// progress bar every frame (except when the stage id is "0").
	/// </summary>
	bool								isLiChengStart;
	
	public OnCollectCallBackParam		m_ParamPrefab;
	public GameObject					collectionGirlAni;
	
	public	Transform					m_Pos_CoinIcon;
	public	Transform					m_Pos_TiliIcon;
	public	Transform					m_Pos_GoddessIcon;
	public	Transform					m_Pos_GasIcon;
	public	Transform					m_Pos_ScoreIcon;
	public	Transform					m_Pos_ScoreIconB;

	public	Transform					m_Panel_Score;
	public	Transform					m_Panel_Score_B;
	public	Transform					m_Panel_Gold;
	public	Transform					m_Panel_Score_Face;
	
	public	PlayMakerFSM				m_JiaSuFSM;

	public	BoxCollider	carBtnBoxColldier;
	public	BoxCollider	girlBtnBoxColldier;
	
	/// <summary>
	/// While true, ControllObjAfterTime keeps waiting; the abort flag below makes it skip its
	/// callback when the wait is ended early.
	/// </summary>
	public	bool		m_GirlWaitting;
	public	bool 		m_GirlWaittingAbort;
	
	public Transform            		m_panel_deadRun;
	Vector3								m_panelDeadRun_srcPos=Vector3.zero;
	int									initCount=0;
	public UISprite						m_bg_s;
	CountDown							cd;
	private delegate void CallBackAfterTime(GameObject theGO);
	
	/// <summary>
	/// Ends a pending ControllObjAfterTime wait: its loop exits on the next frame and the callback
	/// is skipped because the abort flag is set.
	/// </summary>
	public void AbortGirlAnimState(){
		m_GirlWaittingAbort = true;
		m_GirlWaitting = false;
		m_GirlAnimCtrl.SendEvent("g_EvtReset");
	}
	
	/// <summary>
	/// Arms a new wait and clears any earlier abort, so a wait started after a disable runs
	/// normally.
	/// </summary>
	public void ResetGirlAnimState(){
		m_GirlWaittingAbort =false;
		m_GirlWaitting = true;
		m_GirlAnimCtrl.SendEvent("g_EvtReset");
	}
	
	/// <summary>
	/// Waits up to theTime seconds, then calls theCbFun(theObj) unless AbortGirlAnimState ran
	/// meanwhile. Example: theTime 3 yields each frame until Time.time minus the start reaches 3,
	/// clears the flag and calls back. The flags are fields, so two of these running together share
	/// one wait state.
	/// </summary>
	IEnumerator ControllObjAfterTime(GameObject theObj, float theTime, CallBackAfterTime theCbFun) {
		float _startTime = Time.time;
		ResetGirlAnimState();
		yield return null;
		while (this.m_GirlWaitting){
			if ((Time.time - _startTime) < theTime){
				yield return null;
			} else {
				this.m_GirlWaitting = false;
				break;
			}
		}
		if ((theCbFun != null)&&(!this.m_GirlWaittingAbort)){
			theCbFun(theObj);
		}
		yield return null;
	}
	
	/// <summary>
	/// Door positions: the top door moves from (0,1000) to (0,26); the bottom door uses the negated
	/// vectors, (0,-1000) to (0,-26).
	/// </summary>
	Vector3								from= new Vector3(0,1000,0);
	Vector3								to= new Vector3(0,26,0);
	
	TweenPosition						tp_DoorT;
	TweenPosition						tp_DoorB;
	
	/// <summary>
	/// True while the doors close; Update then calls resetSkyDoor as soon as the player dies or
	/// wins.
	/// </summary>
	bool								isCheckGameState;
	public Transform					m_sp_DoorT;
	public Transform					m_sp_DoorB;
	/// <summary>
	/// Latest tween made by closeSkyDoor; after both doors are set up it refers to the bottom
	/// door's tween, which is the one AfterTween destroys.
	/// </summary>
	TweenPosition						tp;
	
	void Start () {
		
		// Clicks on these two buttons arrive in OnBtnsClick.
		ListenBtnsClick(new CUIButton[]{m_CarBtn, m_GirlBtn});
		
		Analysisor.sendEvt("Event_playingWindow_Open");
		
	}

	/// <summary>
	/// Must stay the exact mirror of unRegEvts. OnCreateWindow calls unRegEvts first, and removing
	/// a delegate that is not attached does nothing in C#, so reopening the window never leaves a
	/// handler attached twice.
	/// </summary>
	void regEvts(){
		CPlayer.Instance.OnRunStart 			+= OnStartRun;
		CPlayer.Instance.OnUpdateScore 			+= OnAttributesChanged;
		MountController.Instance.OnDestroyMount += RegistVehicleEvt;
		MountController.Instance.OnUseMount     += setVehicleBtnNoActive;
		CD_Goddess.event_IG_Handler             += RegistGoddessEvt;
		
		CPlayer.Instance.OnBeforeRun += OnKeeping;
		CameraController.Instance.OnCompleteShotCut += OnKeepOver;
		CameraController.Instance.OnCompleteShotCut += evt_Try2showBth;
		
		CD_Goddess.event_DJ18_Handler += event_DJ18_Handler;
		CD_UseDJ.event_DJ18_Handler += event_DJ18_Handler;
		
		CPlayer.Instance.OnFirstHit += CGuideWindow_Item.try2Show;
	}
	
	void unRegEvts(){
		CPlayer.Instance.OnRunStart 		-= OnStartRun;
		CPlayer.Instance.OnUpdateScore 			-= OnAttributesChanged;
		MountController.Instance.OnDestroyMount -= RegistVehicleEvt;
		MountController.Instance.OnUseMount     -= setVehicleBtnNoActive;
		CD_Goddess.event_IG_Handler             -= RegistGoddessEvt;
		CPlayer.Instance.OnBeforeRun -= OnKeeping;
		CameraController.Instance.OnCompleteShotCut -= OnKeepOver;
		CameraController.Instance.OnCompleteShotCut -= evt_Try2showBth;
		
		CD_Goddess.event_DJ18_Handler -= event_DJ18_Handler;
		CD_UseDJ.event_DJ18_Handler -= event_DJ18_Handler;
		
		CPlayer.Instance.OnFirstHit -= CGuideWindow_Item.try2Show;
	}
	
	/// <summary>
	/// Runs before the run starts and hides both buttons; OnKeepOver brings them back once the
	/// camera shot completes.
	/// </summary>
	void OnKeeping(){
		m_CarBtn.gameObject.SetActive(false);
		m_GirlBtn.gameObject.SetActive(false);
	}
	
	void OnStartRun(){
		Logcat.LogError("OnStartRun");
		Vo_CallBackChange theVo = CGame.instance.m_PlayingParams.mp_VoChangeOnPlaying;
		// A player without a current vehicle id gets the car button locked with a full cooldown
		// bar and no collider.
		if (string.IsNullOrEmpty(theVo.voPlayerInfo.currVehicleId)){ //无坐骑
			setVehicleBtnNoActive();
		}
	}
	
	/// <summary>
	/// Novice players get neither button. The car button shows at once; the girl FSM receives
	/// g_EvtAppear through CallBackFunc after startTime_G seconds, unless the window is disabled
	/// first.
	/// </summary>
	void OnKeepOver(){
		if (!CGame.instance.m_PlayingParams.mp_VoChangeOnPlaying.voPlayerInfo.novice()) {
			m_CarBtn.gameObject.SetActive(true);
			StartCoroutine(ControllObjAfterTime(m_GirlBtn.gameObject, Service.instance.f_getConstLoad().startTime_G, CallBackFunc));
		}
		
	}
	
	/// <summary>
	/// Swaps any existing TweenScale for a new one that bounces the button from zero to its current
	/// scale in 0.45 s, only while this window is active.
	/// </summary>
	private void ShowGirlBtn(){
		if (this.gameObject.activeSelf) {
			m_GirlBtn.gameObject.SetActive(true);
			TweenScale tsa = m_GirlBtn.GetComponent<TweenScale>();
			Destroy(tsa);
			tsa = m_GirlBtn.gameObject.AddComponent<TweenScale>();
			tsa.to = m_GirlBtn.transform.localScale;
			tsa.from = Vector3.zero;
			tsa.duration = 0.45f;
			tsa.method = UITweener.Method.BounceIn;
		}
	}
	
	private void CallBackFunc(GameObject theGo){
		m_GirlAnimCtrl.SendEvent("g_EvtAppear");
	}
	
	/// <summary>
	/// Road progress runs only outside stage "0"; during the door close, death or victory resets
	/// the doors and clears the check flag.
	/// </summary>
	void Update() {
		if (isLiChengStart && !isModeWJ) {
			OnPlayerUpdateLichengProgress();
		}
		if (isCheckGameState) {
			if (checkGameState()) {
				resetSkyDoor();
			}
		}
	}
	
	/// <summary>
	/// BTN_1 uses the mount and BTN_2 the goddess; each then locks its own button with a full
	/// cooldown bar until the matching cooldown event updates it.
	/// </summary>
	protected override void OnBtnsClick(GameObject go)
	{
		CUIButton cuiBtn = go.GetComponent<CUIButton>();
		if(cuiBtn.m_BtnValue == ENUMBTNVALUE.BTN_1) {
			MountController.Instance.UseMount();
			setVehicleBtnNoActive();
		}else if(cuiBtn.m_BtnValue == ENUMBTNVALUE.BTN_2) {
			GoddessController.Instance.UseGoddess();
			setGirlBtnNoActive();
		}
	}
	
	/// <summary>
	/// Order matters: bars are reset and data redrawn from the current playing data, then labels
	/// zeroed, the top-left window disabled, the stage-"0" layout chosen, buff icons animated,
	/// stage music started, doors and PK panel reset, and finally events resubscribed.
	/// </summary>
	public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{
		if (!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive)) {
			return false;
		}
		
		resetVehicleProBar();
		resetGirlProBar();
		
		RefreshWindow();
		
		Vo_CallBackChange theVo  = CGame.instance.m_PlayingParams.mp_VoChangeOnPlaying;
		
		initScoreStars(theVo);
		
		isLiChengStart = true;

		reset();

		CWindowManager.DisableWindow(ENUMWINDOWID.Win_TopLeft, gameObject);
		
		initOnWj();

		// Zeroed after RefreshWindow so the run starts from a blank score display.
		this.m_ScoreLabel.setText("0");
		this.m_ScoreLabel_B.setText("0");
		
		StartCoroutine(showBuff(theVo.preUseItem));
		
		SoundManager.PlayMusic("P_playing_"+theVo.result.currStageId);
		
		resetSkyDoor();
		
		resetPkPanel();
		
		// Unsubscribing before subscribing keeps each handler attached only once across repeated
		// opens.
		unRegEvts();
		regEvts();
		
		lianJiAniPanel.gameObject.SetActive(false);
		return false;
	}
	
	public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, DgtOnWindowActive callBackAfterActive)
	{
		// Called before the base check so a pending girl-button callback can never fire once
		// disabling starts, even if the base call refuses.
		AbortGirlAnimState();
		if (!base.OnDisableWindow(theEunmWindowID, this.gameObject, null)) {
			return false;
		}
		
		hideLjPanel();
		reset();
		isLiChengStart = false;
		SoundManager.PlayMusic("P_Index");
		
		resetRunCountDown();
		
		hideBuff();
		
		resetGirlProBar();
		
		resetSkyDoor();
		
		clearFlyingStars();
		resetPkPanel();
		
		Top_Loader_Impl tl = (Top_Loader_Impl)Top_Loader<Vo_TopData>.instance;
		tl.stopAllNetworking();
		
		m_GirlBtn.gameObject.SetActive(false);
		m_CarBtn.gameObject.SetActive(false);
		
		unRegEvts();
		
		// These statics outlive the window; clearing them makes the next stage-"0" run pick a
		// fresh target.
		aimPker=null;
		dSroce=0;
		
		return false;
	}
	
	/// <summary>
	/// Each label reset has its own try so a failure on one still lets the other and the collection
	/// animation be reset.
	/// </summary>
	void reset(){
		try {
			m_ScoreLabel.GetComponent<Beh_DNumber>().setText("0");
		} catch (Exception e) {
			Logcat.LogException(e);
		}

		try {
			m_ScoreLabel_B.GetComponent<Beh_DNumber>().setText("0");
		} catch (Exception e) {
			Logcat.LogException(e);
		}
		
		collectionGirlAni.SetActive(false);
	}
	
	/// <summary>
	/// In stage "0" the normal score panel and road bar are hidden, panel B shown, the gold panel
	/// moved and the leaderboard requested. m_CurrPkIndex -1 forces the first target's face to
	/// load. On success the list is sorted and the face panel slides from vecFrom to (0,-65) in 0.7
	/// s; on failure the PK panel is reset.
	/// </summary>
	void initOnWj() {
		m_CurrPkIndex=-1;
		isModeWJ = isMode_WJ();
		m_Panel_Score.gameObject.SetActive(!isModeWJ);
		m_Panel_Score_B.gameObject.SetActive(isModeWJ);
		fillText();
		
		m_Progress_liCheng.gameObject.SetActive(!isModeWJ);
		
		if (isModeWJ) {
			m_Panel_Gold.localPosition = new Vector3(-260,59,0);
			
			Top_Loader_Impl tl = (Top_Loader_Impl)Top_Loader<Vo_TopData>.instance;
			string playerId = Service.instance.p_getPlayerBasic().voPlayerInfo.playerId;
			tl.loadTop_PK("0", playerId, delegate(IList<Vo_Top<Vo_TopData>> data) { 
				if (data!=null) {
				    topData = data as List<Vo_Top<Vo_TopData>>;
				    topData.Sort(new Comparer_Top());
				    
					if (m_Panel_Score_Face.gameObject.activeInHierarchy) {
						Ani_Move am = m_Panel_Score_Face.gameObject.AddComponent<Ani_Move>();
						am.startAni(vecFrom,new Vector3(0f,-65,vecFrom.z),0.7f);
					}
				}
			}, delegate() {
				Logcat.LogError("????PK????????");
				resetPkPanel();
			});
			
			// Flying combo stars aim at m_Pos_ScoreIcon, so in this mode they fly to the B score
			// instead; the reassignment stays for this component.
			m_Pos_ScoreIcon = m_Pos_ScoreIconB;
		}
	}
	
	static bool isMode_WJ() {
		Vo_CallBackChange theVo = CGame.instance.m_PlayingParams.mp_VoChangeOnPlaying;
		// A current stage id of "0" selects the leaderboard mode used throughout this class.
		return theVo.result.currStageId == "0";
	}
	
	/// <summary>
	/// With playAnim and any item other than "DJ_12", an icon flies from the sender to a target
	/// picked by itemID: DJ_1 to the Tili icon, DJ_8 to DJ_11 to the goddess icon if the girl
	/// button is shown, DJ_15 to the gas icon if the car button is shown; other items keep
	/// Vector3.zero. The view updates when the flight ends. Otherwise it updates at once.
	/// </summary>
	void OnAttributesChanged(enumChangedAttribute changedAttribute, Vo_CallBackChange theVo, GameObject sender, string itemID, bool playAnim)
	{
		if (playAnim && itemID != "DJ_12") {
			Vector3 posFrom = Vector3.zero;
			Vector3 posTo = Vector3.zero;
			
			switch (itemID) {
			case "DJ_12":
				posTo = m_Pos_CoinIcon.position;
				break;
			case "DJ_1":
				posTo = m_Pos_TiliIcon.position;
				break;
			case "DJ_8":
			case "DJ_9":
			case "DJ_10":
			case "DJ_11":
				if (m_GirlBtn.gameObject.activeSelf) {
					posTo = m_Pos_GoddessIcon.position;
				}
				break;
			case "DJ_15":
				if (m_CarBtn.gameObject.activeSelf) {
					posTo = m_Pos_GasIcon.position;
				}
				break;
			}
			
			// The sender's world position goes through the game camera to the screen and back out
			// through the UI camera; z is copied from the target so the flight stays in the UI
			// plane.
			Vector3 posScreen = CameraController.Instance.currentCamera.WorldToScreenPoint(sender.transform.position);
			posScreen = UICamera.currentCamera.ScreenToWorldPoint(posScreen);
			posScreen.z = posTo.z;
			posFrom = posScreen;
			
			CollectAnimStart(changedAttribute, theVo, this, posFrom, posTo, itemID);
		} else {
			UpdateViewData(changedAttribute, theVo);
		}
	}
	
	void CollectAnimStart(enumChangedAttribute changedAttribute, Vo_CallBackChange collectVo, CPlayingWindow playingWindow, Vector3 posFrom, Vector3 posTo, string itemID)
	{
		// Clones the parameter prefab as a sibling; the clone holds the data that
		// OnCollectAnimFinished reads back when the flight ends.
		GameObject paramGO = NGUITools.AddChild(m_ParamPrefab.transform.parent.gameObject, m_ParamPrefab.gameObject);
		OnCollectCallBackParam param = paramGO.GetComponent<OnCollectCallBackParam>();
		param.SetParam(changedAttribute, collectVo, playingWindow, posFrom, posTo, itemID);
		paramGO.SetActive(true);
	}
	
	/// <summary>
	/// go must be a child of a clone made by CollectAnimStart. Applies the carried data, plays the
	/// collection animation if the flight ended on the goddess icon and it is not already playing,
	/// then destroys the clone.
	/// </summary>
	public void OnCollectAnimFinished(TweenTransform go)
	{
		OnCollectCallBackParam param = go.gameObject.transform.parent.GetComponent<OnCollectCallBackParam>();
		UpdateViewData(param.m_ChangedAttribute, param.m_Vo);
		if (param.m_TweenTrans.to.position == m_Pos_GoddessIcon.position && !collectionGirlAni.activeInHierarchy) {
			StartCoroutine("playCollectionGirlAni");
		}
		DestroyObject(go.transform.parent.gameObject);
	}

	IEnumerator playCollectionGirlAni()
	{
		collectionGirlAni.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		collectionGirlAni.SetActive(false);
	}

	public void ShowJiaSuUI()
	{
		this.m_JiaSuFSM.SendEvent("g_EvtAppear");
	}
	
	/// <summary>
	/// Reads resurrectionTime as a count of seconds, saves the panel's position, slides it to
	/// (0,-180) in 0.25 s, then starts a Clock countdown ending initCount*Clock.tSecond after the
	/// current GMT time. Each tick shows the remaining seconds rounded, e.g. 3.4 shows 3, and ends
	/// early on death or victory; running out calls onTimeOver.
	/// </summary>
	public void showRunCountDown()
	{
		m_panel_deadRun.gameObject.SetActive(true);
		GetComponent<Beh_FillText4NGUI_Local>().fillTextNow();
		initCount = Service.instance.f_getConstLoad().resurrectionTime;
		m_panelDeadRun_srcPos = m_panel_deadRun.localPosition;
		
		TweenPosition tp = m_panel_deadRun.gameObject.GetComponent<TweenPosition>();
		if (tp==null) tp=m_panel_deadRun.gameObject.AddComponent<TweenPosition>();
		tp.from=m_panelDeadRun_srcPos;
		tp.to = new Vector3(0,-180,tp.from.z);
		tp.duration = 0.25f;
		
		tp.SetOnFinished(delegate () {
			GameObject.Destroy(tp);
			SpriteTools.setPicNumber(m_bg_s, initCount);
			
			cd = new CountDown(Clock.getInstance().getGMTTime()+ initCount*Clock.tSecond );
			cd.deRunInLoop = delegate(float pass, float remind, float now) {
				SpriteTools.setPicNumber(m_bg_s, Mathf.RoundToInt(remind/Clock.tSecond));
				dieOrVictory();
			};
			
			cd.deRunOnDone = delegate(float now) {
				onTimeOver();
			};
			
			Clock.getInstance().addCountDown(CD_DeadRun, cd);
			
		});
		
	}
	
	/// <summary>
	/// Stops the revive countdown as soon as the player state is DIE or VICTORY.
	/// </summary>
	private void dieOrVictory() {
		if (checkGameState()) {
			resetRunCountDown();
		}
	}
	
	private bool checkGameState() {
		if(CPlayer.Instance.state.m_StateEnum == CPlayerState.ENUMPLAYERSTATE.DIE
		   || CPlayer.Instance.state.m_StateEnum == CPlayerState.ENUMPLAYERSTATE.VICTORY) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Time ran out without death or victory: the panel hides and the doors are moved to their
	/// start positions, then start closing.
	/// </summary>
	void onTimeOver(){
		resetRunCountDown();
		resetSkyDoor();
		closeSkyDoor();
	}
	
	/// <summary>
	/// Puts the digit sprite back to initCount and the panel back to the position saved by
	/// showRunCountDown (Vector3.zero if it was never shown).
	/// </summary>
	void resetRunCountDown(){
		
		SpriteTools.setPicNumber(m_bg_s, initCount);
		
		m_panel_deadRun.localPosition=m_panelDeadRun_srcPos;
		m_panel_deadRun.gameObject.SetActive(false);
		
		if (cd!=null) {
			Clock.getInstance().removeCountDown(cd.objId);
		}
		
	}
	
	/// <summary>
	/// Each door slides in over 10 s; setting isCheckGameState lets Update reset the doors once the
	/// player dies or wins.
	/// </summary>
	public void closeSkyDoor()
	{
		Logcat.LogError("closeSkyDoor........");
		
		tp_DoorT = closeSkyDoor(m_sp_DoorT, from, to);
		tp_DoorB = closeSkyDoor(m_sp_DoorB, -from, -to);
		
		this.isCheckGameState = true;
	}

	/// <summary>
	/// Any TweenPosition already on the door is replaced by a new one, played forward.
	/// </summary>
	private TweenPosition closeSkyDoor(Transform m_sp_Door, Vector3 from, Vector3 to)
	{
		this.tp = m_sp_Door.gameObject.GetComponent<TweenPosition>();
		if (this.tp != null)
		{
			Destroy(this.tp);
		}
		
		this.tp = m_sp_Door.gameObject.AddComponent<TweenPosition>();
		this.tp.duration = 10f;
		this.tp.from = from;
		this.tp.to = to;
		this.tp.SetOnFinished(this.AfterTween);
		this.tp.Play(true);
		
		return this.tp;
	}

	private void AfterTween()
	{
		Destroy(this.tp);
	}
	
	/// <summary>
	/// Stops the door checks, removes both door tweens and puts the doors back at (0,1000) and
	/// (0,-1000).
	/// </summary>
	public void resetSkyDoor() {
		
		this.isCheckGameState = false;
		
		Destroy(this.tp_DoorT);
		Destroy(this.tp_DoorB);
		this.tp_DoorT = null;
		this.tp_DoorB = null;
		
		this.m_sp_DoorT.transform.localPosition = from;
		this.m_sp_DoorB.transform.localPosition = -from;
	}
	
	void evt_Try2showBth(){
		if (!CGame.instance.m_PlayingParams.mp_VoChangeOnPlaying.voPlayerInfo.novice()) {
			// After the camera shot, non-novice players are offered the DJ_1 button at once for 3
			// seconds.
			try2showBth_DJ1(0f,3);
		}
	}
	
	void event_DJ18_Handler(){
		if (!CGame.instance.m_PlayingParams.mp_VoChangeOnPlaying.voPlayerInfo.novice()) {
			try2showBth_DJ18(0f,3);
		}
	}
	
	public CUIButton m_btn_DJ1;
	public CUIButton m_btn_DJ18;
	public UISlider m_Progress_DJ1;
	public UISlider m_Progress_DJ18;
	
	/// <summary>
	/// Only offered when the player owns at least one DJ_1; both item buttons are hidden first so
	/// one offer shows at a time. A click uses one DJ_1, shows each effect it returns, hides the
	/// button and cancels the shared timer.
	/// </summary>
	public void try2showBth_DJ1(float waiTime, float len){
		Vo_CallBackList vo = Service.instance.p_getPlayerInfo();
		Vo_EntyItem voItem = vo.voPlayerInfo.ownItemsH["DJ_1"] as Vo_EntyItem;
		if (voItem != null && voItem.count > 0) {
			Logcat.Log("??????????????");
			hideAllUTBtn();
			StartCoroutine(
				showBth(waiTime, m_btn_DJ1, m_Progress_DJ1, len, delegate(GameObject go) {
				Vo_CallBackChange vo_cb = Service.instance.item_useItem("DJ_1",1);
				foreach (Vo_ItemEffect id in vo_cb.itemEffectChange)
				{
					PropertyController.Instance.ShowPropertyEffect(id);
				}
				go.SetActive(false);
				Clock.getInstance().removeCountDown(cdName);
				Analysisor.sendEvt("Event_playingWindow_UseJiXueZhen");
			}));
		}
	}
	
	/// <summary>
	/// Same flow as try2showBth_DJ1 for DJ_18, reached through the static DJ18 events.
	/// </summary>
	public void try2showBth_DJ18(float waiTime, float len){
		Vo_CallBackList vo = Service.instance.p_getPlayerInfo();
		Vo_EntyItem voItem = vo.voPlayerInfo.ownItemsH["DJ_18"] as Vo_EntyItem;
		if (voItem != null && voItem.count > 0) {
			Logcat.Log("????????????");
			hideAllUTBtn();
			StartCoroutine(
				showBth(waiTime, m_btn_DJ18, m_Progress_DJ18, len, delegate(GameObject go) {
				Vo_CallBackChange vo_cb = Service.instance.item_useItem("DJ_18",1);
				foreach (Vo_ItemEffect id in vo_cb.itemEffectChange)
				{
					PropertyController.Instance.ShowPropertyEffect(id);
				}
				go.SetActive(false);
				Clock.getInstance().removeCountDown(cdName);
				Analysisor.sendEvt("Event_playingWindow_UseBaoZou");
			}));
		}
	}
	
	/// <summary>
	/// Both item offers share this Clock name, so starting one removes the other's timer.
	/// </summary>
	const string cdName="try2showBth";
	/// <summary>
	/// Fills the slider, waits waiTime, then replaces any timer under cdName with one of len
	/// seconds. Each tick sets the slider to remaining over len, the 1000 factors cancelling: len
	/// 3, remaining 1.5 gives 0.5. At the end the slider empties and the button hides. The button
	/// shows one frame later and onClick replaces any earlier handler.
	/// </summary>
	IEnumerator showBth(float waiTime, CUIButton aimBth, UISlider proSlider, float len, UIEventListener.VoidDelegate onClick) {
		proSlider.sliderValue=1f;
		yield return new WaitForSeconds(waiTime);
		Clock.getInstance().removeCountDown(cdName);
		CountDown cd = new CountDown(len,true);
		cd.deRunInLoop = delegate(float pass, float remind, float now) {
			float mText = len*1000;
			float nText = remind*1000/1;
			proSlider.sliderValue = nText/mText;
		};
		cd.deRunOnDone=delegate(float now) {
			proSlider.sliderValue=0f;
			aimBth.gameObject.SetActive(false);
			Clock.getInstance().removeCountDown(cdName);
		};
		yield return null;
		Clock.getInstance().addCountDown(cdName, cd);
		aimBth.gameObject.SetActive(true);
		UIEventListener uel = aimBth.GetComponent<UIEventListener>();
		if (null == uel) {
			uel = aimBth.gameObject.AddComponent<UIEventListener>();
		}
		uel.onClick = onClick;
	}
	
	void hideAllUTBtn() {
		m_btn_DJ1.gameObject.SetActive(false);
		m_btn_DJ18.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Parallel to m_icons_itemBG; showBuff reads four slots, so both arrays need at least four
	/// entries.
	/// </summary>
	public UISprite[] m_icons_item;
	public UISprite[] m_icons_itemBG;
	
	/// <summary>
	/// Goes through slots 0 to 3, 0.5 s apart; a slot shows only if an item exists at that index
	/// and bounces in over 0.25 s with the item id as its sprite. Two items: slots 0 and 1 animate,
	/// 2 and 3 hide. Items after the fourth are ignored.
	/// </summary>
	IEnumerator showBuff(List<Vo_Item> items) {
		if (items!=null && items.Count>0) {
			for (int i=0; i<4; i++) {
				bool isHere = i<items.Count;
				UISprite aimItem = m_icons_item[i];
				aimItem.gameObject.SetActive(isHere);
				m_icons_itemBG[i].gameObject.SetActive(isHere);
				if (isHere) {
					tp2 = aimItem.GetComponent<TweenScale>();
					aimItem.spriteName = items[i].id;
					if (tp2 != null) GameObject.Destroy(tp2);
					tp2 = aimItem.gameObject.AddComponent<TweenScale>();
					tp2.duration = 0.25f;
					tp2.from = Vector3.zero;
					tp2.to = Vector3.one;
					tp2.method = UITweener.Method.BounceIn;
					tp2.SetOnFinished(new EventDelegate.Callback(itweenCallBack));
				}
				yield return new WaitForSeconds(0.5f);;
			}
		} else {
			Logcat.Log("????????Buff");
		}
	}
	/// <summary>
	/// Shared by every slot; itweenCallBack destroys whichever tween it last referred to.
	/// </summary>
	TweenScale tp2;
	
	void itweenCallBack() {
		GameObject.Destroy(tp2);
	}
	
	void hideBuff() {
		for (int i=0; i<m_icons_item.Length; i++) {
			m_icons_item[i].gameObject.SetActive(false);
			m_icons_itemBG[i].gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// firstTime true means the combo panel is off-screen; only that call slides it in and runs the
	/// wait loop, later calls just redraw stars and text.
	/// </summary>
	int oldNum=0;
	bool firstTime=true;
	/// <summary>
	/// Needs a positive batter count with isBatter set. ljTime is a field, so a later call that
	/// sets it again delays the 3000 ms check in a loop still running. Once 3 s pass since the last
	/// reset, the stars fly to the score and the panel slides back to org, calling anifinish.
	/// </summary>
	IEnumerator lianJiAni(Vo_CallBackChange theVo) {
		lianJiAniPanel.gameObject.SetActive(true);
		int num = theVo.result.batter;
		if (num>0 && theVo.result.isBatter) {
			ljTime=TimeGeter.getNow();
			setStars_All(num);
			m_DoubleHitLabel.text = string.Format(StrLoader.instance.getString("PlayWindow_S1"), num);
			if (firstTime) {
				lianJiAniPanel.localPosition=org;
				Ani_Move_HaveDelegate am = getLjPanelAni();
				am.startAni(org,Vector3.zero, 0.1f);
				firstTime=false;
				oldNum = num;
				while (true) {
					yield return null;
					TimeSpan ts = TimeGeter.getNow() - ljTime;
					double dt = ts.TotalMilliseconds;
					if (dt>=3000) {
						ljTime = TimeGeter.getNow();
						if (oldNum == num) {
							break;
						}
					}
				}
				if (am != null) {
					starsFly();
					am.startAni(Vector3.zero,org, 0.1f, anifinish);
				}
			}
		} 
	}
	
	Ani_Move_HaveDelegate getLjPanelAni() {
		Ani_Move_HaveDelegate am = lianJiAniPanel.gameObject.GetComponent<Ani_Move_HaveDelegate>();
		if (am == null) {
			am = lianJiAniPanel.gameObject.AddComponent<Ani_Move_HaveDelegate>();
		}
		return am;
	}
	
	/// <summary>
	/// Commits the batter score, removes the stars and returns the panel to its off-screen,
	/// first-time state.
	/// </summary>
	void hideLjPanel() {
		Service.instance.c_try2SetAllBatterScore();
		clearCreatStars();
		firstTime=true;
		oldNum=0;
		lianJiAniPanel.transform.localPosition=org;
		Ani_Move_HaveDelegate am = lianJiAniPanel.GetComponent<Ani_Move_HaveDelegate>();
		Destroy(am);
		
		lianJiAniPanel.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Runs after the slide-out so the next combo starts fresh.
	/// </summary>
	void anifinish(Ani_Move_HaveDelegate am) {
		firstTime=true;
		oldNum=0;
		clearCreatStars();
	}
	
	/// <summary>
	/// Drops stars beyond ljCount, then adds any missing; existing ones are kept.
	/// </summary>
	void setStars_All(int ljCount) {
		clearCreatStars(ljCount);
		for (int i=0; i<ljCount; i++) {
			setStars_One(i+1);
		}
	}
	
	/// <summary>
	/// Ten positions hold up to twenty stars: slot p = (ljCount-1) % 10, and colour index v is 0
	/// for counts 1 to 10 and 1 for 11 to 20. Example: 13 gives slot 2, colour 1. A star is made
	/// only when ljCount is past the ones already created, so stars needs ten entries and
	/// stars_color two.
	/// </summary>
	void setStars_One(int ljCount) {
		int p = (ljCount-1) % 10;
		int v = ljCount>10?1:0;
		if (ljCount<=20&&ljCount>creatStars.Count) {
			string goName = "aim_"+ljCount;
			GameObject go = Instantiate(stars_color[v].gameObject) as UnityEngine.GameObject;
			GameObject st = stars[p].gameObject;
			go.transform.parent = st.transform.parent;
			go.transform.localScale = st.transform.localScale;
			go.transform.localPosition = st.transform.localPosition;
			go.SetActive(true);
			go.name = goName;
			creatStars.Add(go.transform);
		}
	}
	public Transform[] stars;
	public Transform[] stars_color;
	List<Transform> creatStars = new List<Transform>();
	List<Transform> flyingStars = new List<Transform>();
	DateTime ljTime = TimeGeter.getNow();
	public Transform m_Panel_Task;
	
	/// <summary>
	/// Each created star is copied and scaled to double size over 0.7 s, starting i*0.1 s apart,
	/// then spins to the score icon in 0.3 s. Every arrival plays a sound, adds one batter score
	/// and redraws the score; the last one (my_Num countd-1) also commits all batter score and
	/// clears the flying list. Three stars start at 0, 0.1 and 0.2 s.
	/// </summary>
	void starsFly() {
		int i=0;
		int countd=0;
		countd=creatStars.Count;
		foreach (Transform st in creatStars) {
			GameObject go = Instantiate(st.gameObject) as UnityEngine.GameObject;
			flyingStars.Add(go.transform);
			go.transform.parent = st.parent;
			go.transform.localScale = st.localScale;
			go.transform.localPosition = st.localPosition;
			// Setting Transform.parent keeps the world position, so the copy stays where the
			// original was while its localPosition moves into the score icon's space, the space of
			// the tween target.
			go.transform.parent = m_Pos_ScoreIcon.parent;
			go.SetActive(true);
			MyTweenScale ts = go.AddComponent<MyTweenScale>();
			ts.duration = 0.7f;
			ts.delay = i*0.1f;
			ts.from = ts.transform.localScale;
			ts.to = ts.from * 2;
			ts.my_Num=i;
			ts.onFinished.Clear();
			ts.AddOnFinished(new EventDelegate.Callback(delegate {
				MyTweenPosition tp = go.AddComponent<MyTweenPosition>();
				tp.to = m_Pos_ScoreIcon.localPosition;
				tp.from = go.transform.localPosition;
				tp.duration = 0.3f;
				tp.my_Num = ts.my_Num;
				ts.onFinished.Clear();
				tp.AddOnFinished(new EventDelegate.Callback(delegate {
					SoundManager.PlaySound("A13");
					if (tp.my_Num == countd-1) {
						Service.instance.c_try2SetAllBatterScore();
						clearFlyingStars();
					}
					Vo_TemporaryData vo = Service.instance.c_try2SetBatterScore();
					OnPlayerUpdateScore(vo);
					Destroy(tp.gameObject);
				}));
				Spin s = go.AddComponent<Spin>();
				s.rotationsPerSecond = new Vector3(0, 1, 0);
			}));
			++i;
		}
	}
	
	/// <summary>
	/// Removes from the end down to index ljCount: with 8 stars and ljCount 5, indices 7, 6 and 5
	/// go.
	/// </summary>
	void clearCreatStars(int ljCount) {
		for (int i=creatStars.Count-1; i>=ljCount; i--) {
			Destroy(creatStars[i].gameObject);
			creatStars.RemoveAt(i);
		}
	}
	
	void clearCreatStars() {
		foreach (Transform go in creatStars) {
			Destroy(go.gameObject);
		}
		creatStars.Clear();
	}
	
	/// <summary>
	/// Flying stars destroy themselves on arrival, so accessing one here can throw; the empty catch
	/// keeps the loop going.
	/// </summary>
	void clearFlyingStars() {
		foreach (Transform go in flyingStars) {
			try {
				Destroy(go.gameObject);
			} catch (Exception) {
			}
		}
		flyingStars.Clear();
	}
	
	public void refreshByVo_CallBackChange(Vo_CallBackChange cb) {
		resfreshData(cb);
	}
	
	Vo_CallBackChange theVo;
	public override void RefreshWindow()
	{
		resfreshData(CGame.instance.m_PlayingParams.mp_VoChangeOnPlaying);
	}
	
	/// <summary>
	/// nCount_oil -1 forces the oil display to redraw; the data is kept in theVo and every part of
	/// the view redrawn from it.
	/// </summary>
	void resfreshData(Vo_CallBackChange cb) {
		this.nCount_oil=-1;
		theVo = cb;
		initScoreStars(theVo);
		OnPlayerUpdateScore(theVo.result);
		OnPlayerUpdateOil(theVo, true);
		OnPlayerUpdateGold(theVo);
		OnPlayerUpdateGirl(theVo);
		OnPlayerUpdateLianji(theVo);
		OnPlayerUpdateNvShenIcon(theVo);
		OnPlayerUpdateCarIcon(theVo);
	}

	/// <summary>
	/// Picks the one updater for the changed attribute; RenXin and Tili change nothing here.
	/// </summary>
	void UpdateViewData(enumChangedAttribute changedAttribute, Vo_CallBackChange theVo)
	{
		switch (changedAttribute)
		{
			case enumChangedAttribute.Coins:
				OnPlayerUpdateGold(theVo);
				break;
			case enumChangedAttribute.RenXin:
				break;
			case enumChangedAttribute.Tili:
				break;
			case enumChangedAttribute.Score:
				OnPlayerUpdateScore(theVo.result);
				break;
			case enumChangedAttribute.Star:
				this.OnPlayerUpdateStarNum(theVo.result.star);
				break;
			case enumChangedAttribute.Lianji:
				OnPlayerUpdateLianji(theVo);
				break;
			case enumChangedAttribute.Car:
				OnPlayerUpdateOil(theVo, false);
				break;
			case enumChangedAttribute.Girl:
				OnPlayerUpdateGirl(theVo);
				break;
		}
	}
	
	/// <summary>
	/// Reads the road total and what is left each frame and animates the bar; finishing calls
	/// evt_OnDone_LiCheng, which commits the batter score.
	/// </summary>
	void OnPlayerUpdateLichengProgress(){
		Vo_CallBackList voListCalc = Service.instance.r_getRoadsSS();
		int roadMax = voListCalc.roadMax;
		int roadLeft = (int)voListCalc.roadSurplus;
			
		Ani_ProgressBar apb = m_Progress_liCheng.gameObject.GetComponent<Ani_ProgressBar>();
		if (apb == null) {
			apb = m_Progress_liCheng.gameObject.AddComponent<Ani_ProgressBar>();
		}
		apb.startProAni(roadMax, roadLeft, evt_OnDone_LiCheng);
	}
	
	void evt_OnDone_LiCheng(){
		Logcat.LogError("????????????????????????........");
		Service.instance.c_try2SetAllBatterScore();
	}
	
	/// <summary>
	/// Redraws only when force or its max changed. The bar is 0 below 1, otherwise force over max:
	/// 30 of 100 gives 0.3. Full calls nothing, exactly 1 turns the bar red, below 1 greys the
	/// panel background, and above 1 restores the normal bar and white background.
	/// </summary>
	void OnPlayerUpdatePower(Vo_CallBackChange theVo)
	{
		if (this.gameObject.activeSelf) {
			float forceMax = theVo.result.forceMax;
			float forceValue = theVo.result.force;
			if (nCount_Power != forceValue || nCount_PowerMax != forceMax) {
				nCount_Power = forceValue;
				nCount_PowerMax = forceMax;
				SetTiliLabel(forceValue, forceMax);
				if (forceValue < 1f) {
					m_Progress_Power.SetProgressValue(0);
				} else {
					m_Progress_Power.SetProgressValue(forceValue / forceMax);
				}
				
				if (forceMax == forceValue) {
					evt_OnDone_PowerFull();
				} else if(forceValue == 1){
					evt_OnDone_PowerPoor();
				} else if(forceValue < 1){
					evt_OnDone_PowerEmpty();
				}
				if (forceValue > 1f) {
					m_Progress_Power.m_Bars[0].foregroundWidget.GetComponent<UISprite>().spriteName = "bg_jindu02";
					icon_Bg_PowerPanel.color = new Color(1, 1, 1, icon_Bg_PowerPanel.color.a);
				}
			}
		}
	}
	
	float 								nCount_Power=-1;
	float								nCount_PowerMax=-1;
	
	void SetTiliLabel(float theCurt, float theMax){
		this.m_CurtTili.text = theCurt.ToString();
		this.m_MaxTili.text = theMax.ToString();
	}
	
	void evt_OnDone_PowerFull(){}
	
	void evt_OnDone_PowerPoor(){
		m_Progress_Power.m_Bars[0].foregroundWidget.GetComponent<UISprite>().spriteName = "bg_jindu02_hong"; 
	}
	
	void evt_OnDone_PowerEmpty(){
		icon_Bg_PowerPanel.color = new Color(72f/255f,72f/255f,72f/255f,icon_Bg_PowerPanel.color.a);
	}
	
	int 								nCount_Gold=-1;
	void OnPlayerUpdateGold(Vo_CallBackChange theVo)
	{
		if(nCount_Gold != theVo.result.gold) {
			// Gold is shown rounded to a whole number.
			this.m_CoinsLabel.text = Math.Round(theVo.result.gold).ToString();
		}
	}
	
	void OnPlayerUpdateLianji(Vo_CallBackChange theVo)
	{
		// Starts the combo animation only while this window is active.
		if (this.gameObject.activeSelf) {
			StopCoroutine("lianJiAni");
			StartCoroutine(lianJiAni(theVo));
		}
	}
	
	void OnPlayerUpdateNvShenIcon(Vo_CallBackChange theVo)
	{
		string goddessID = theVo.voPlayerInfo.currGoddessId;
		if (goddessID != null) {
			goddessID = goddessID.Substring(goddessID.Length - 1, 1);
			goddessID = "G_" + goddessID; //处理女神头像ID
			// Any non-null goddess id sets the background sprite to "DJ_27".
			icon_NvShen_bg.spriteName = "DJ_27";
		}
	}
	
	void OnPlayerUpdateGirl(Vo_CallBackChange theVo)
	{
		int ri = 0;
		Vo_EntyUG vo_ug = theVo.voPlayerInfo.getCurrUG();
		
		// ri is always 0 here, so the button shows the gem price from Control_UG.calculateUGGem
		// and setIcon uses its gem layout.
		m_GirlBtn.SetText(ri==0? Control_UG.calculateUGGem().ToString() : ri.ToString());
		
		
		if (theVo.result.times_useGoddess > 0) {
			setIcon(ri, m_GirlBtn, m_icon_baoshiGo[0], m_icon_BGPoint[0], m_txt_numberGo[0]);
		} else {
			hideIcon(m_GirlBtn, m_icon_baoshiGo[0], m_icon_BGPoint[0], m_txt_numberGo[0]);
		}
	}
	/// <summary>
	/// Index 0 of these three arrays belongs to the girl button, index 1 to the car button.
	/// </summary>
	public UILabel[] m_txt_numberGo;
	public UISprite[] m_icon_baoshiGo;
	public UISprite[] m_icon_BGPoint;
	
	bool cd_ns_running=false;
	/// <summary>
	/// Polls the goddess countdown each frame, showing remaining over totleTime, the time left when
	/// started: total 10 with 4 left gives 0.4. The guard is checked only on entry; the loop runs
	/// until the countdown is gone, then hides the bar.
	/// </summary>
	IEnumerator cd_ns(float totleTime) {
		if (!cd_ns_running) {
			cd_ns_running=true;
			while (true) {
				yield return null;
				CountDown cd = Clock.getInstance().getI_G_CD();
				if (cd == null) {
					resetGirlProBar();
					break;
				}
				m_ProgressBar_CD_Girl.gameObject.SetActive(true);
				yield return null;
				float remindTime = cd.remainingTime();
				m_ProgressBar_CD_Girl.sliderValue = remindTime/totleTime;
			}
			cd_ns_running=false;
		}
		yield return null;
	}
	
	void RegistGoddessEvt()
	{
		CountDown cd = Clock.getInstance().getI_G_CD();
		if(cd != null) {
			StartCoroutine(cd_ns(cd.remainingTime()));
		} else {
			resetGirlProBar();
		}
	}
	
	/// <summary>
	/// Hides the cooldown bar and makes the girl button clickable again.
	/// </summary>
	void resetGirlProBar(){
		cd_ns_running=false;
		m_ProgressBar_CD_Girl.sliderValue=0;
		m_ProgressBar_CD_Girl.gameObject.SetActive(false);
		girlBtnBoxColldier.enabled=true;
	}
	
	/// <summary>
	/// Locks the girl button: full bar shown and its collider off so taps miss it.
	/// </summary>
	void setGirlBtnNoActive() {
		cd_ns_running=false;
		m_ProgressBar_CD_Girl.sliderValue=1f;
		m_ProgressBar_CD_Girl.gameObject.SetActive(true);
		girlBtnBoxColldier.enabled=false;
	}
	
	void OnPlayerUpdateCarIcon(Vo_CallBackChange theVo)
	{
		string id = theVo.result.currVId;
	}
	
	int nCount_oil=-1;
	/// <summary>
	/// Redraws when the DJ_15 count changed or isforce is set. With no oil the button shows the
	/// vehicle gem price in gem layout, else the count.
	/// </summary>
	void OnPlayerUpdateOil(Vo_CallBackChange theVo, bool isforce)
	{
		int oilCount = 0;
		Vo_EntyItem vo_oil = theVo.voPlayerInfo.getOwnItem("DJ_15");
		if (vo_oil != null) {
			oilCount = vo_oil.count;
		}
		if(nCount_oil != oilCount || isforce) {
			nCount_oil = oilCount;
			m_CarBtn.SetText(oilCount==0? Service.instance.f_getConstLoad().useVGem.ToString() : oilCount.ToString());
			setIcon(oilCount, m_CarBtn, m_icon_baoshiGo[1], m_icon_BGPoint[1], m_txt_numberGo[1]);
		}
	}
	
	void hideIcon(CUIButton btn, UISprite baoshi, UISprite pointBg, UILabel txt_number) {
		baoshi.gameObject.SetActive(false);
		pointBg.gameObject.SetActive(false);
		txt_number.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// nCount 0 selects gem layout: gem visible, a 75x50 sliced background and the number at x 70;
	/// otherwise no gem, a 50x50 simple background and x 53.
	/// </summary>
	void setIcon(int nCount, CUIButton btn, UISprite baoshi, UISprite pointBg, UILabel txt_number) {
		baoshi.gameObject.SetActive(true);
		pointBg.gameObject.SetActive(true);
		txt_number.gameObject.SetActive(true);
		bool mode = nCount==0;
		baoshi.gameObject.SetActive(mode);
		if (mode) {
			pointBg.GetComponent<UISprite>().SetDimensions(75, 50);
		} else {
			pointBg.GetComponent<UISprite>().SetDimensions(50, 50);
		}
		pointBg.type = mode?UISprite.Type.Sliced:UISprite.Type.Simple;
		Transform trans = txt_number.transform;
		trans.localPosition = new Vector3(mode?70:53, trans.localPosition.y, trans.localPosition.z);
	}
	
	void RegistVehicleEvt()
	{
		CountDown cd = Clock.getInstance().getI_V_CD();
		if(cd != null) {
			StartCoroutine(cd_Vehicle(cd.remainingTime()));
		}
		else {
			resetVehicleProBar();
		}
	}
	
	/// <summary>
	/// Same polling as cd_ns, except the loop also stops once cd_Vehicle_cooling is cleared by
	/// resetVehicleProBar or setVehicleBtnNoActive.
	/// </summary>
	IEnumerator cd_Vehicle(float totleTime) {
		if (!cd_Vehicle_cooling) {
			cd_Vehicle_cooling=true;
			while (cd_Vehicle_cooling) {
				yield return null;
				CountDown cd = Clock.getInstance().getI_V_CD();
				if (cd == null) {
					resetVehicleProBar();
					break;
				}
				m_ProgressBar_CD_Vehicle.gameObject.SetActive(true);
				yield return null;
				float remindTime = cd.remainingTime();
				m_ProgressBar_CD_Vehicle.sliderValue = remindTime/totleTime;
			}
			cd_Vehicle_cooling=false;
		}
		yield return null;
	}

	bool cd_Vehicle_cooling=false;
	
	void resetVehicleProBar(){
		cd_Vehicle_cooling=false;
		m_ProgressBar_CD_Vehicle.sliderValue=0;
		m_ProgressBar_CD_Vehicle.gameObject.SetActive(false);
		carBtnBoxColldier.enabled=true;
	}

	void setVehicleBtnNoActive() {
		cd_Vehicle_cooling=false;
		m_ProgressBar_CD_Vehicle.sliderValue=1f;
		m_ProgressBar_CD_Vehicle.gameObject.SetActive(true);
		carBtnBoxColldier.enabled=false;
	}
	
	/// <summary>
	/// starNum[2] stays at the bar end; markers 1 and 0 sit at score2Star2/score2Star3 and
	/// score2Star1/score2Star3 of the way from srcPos. Example: srcPos.x -200, end 200, ratio 0.6
	/// gives x 40. All markers then turn black, unrotated and without Spin.
	/// </summary>
	void initScoreStars(Vo_CallBackChange theVo)
	{
		Vo_Stage vo = null;
		if (theVo == null || theVo.stage == null) {
			vo = Service.instance.f_getStage(theVo.result.currStageId);
		} else {
			vo = theVo.stage;
		}
		
		// Taken once from marker 0's x, since marker 0 is moved right after.
		if (srcPos == Vector3.zero) {
			srcPos = new Vector3(starNum[0].localPosition.x,0,0);
		}
		
		Vector3 endPos = starNum[2].localPosition;
		float pre = (float)vo.score2Star2/(float)vo.score2Star3;
		starNum[1].transform.localPosition = new Vector3(pre * (endPos.x - srcPos.x), endPos.y, endPos.z)+srcPos;
		
		pre = (float)vo.score2Star1/(float)vo.score2Star3;
		starNum[0].transform.localPosition = new Vector3(pre * (endPos.x - srcPos.x), endPos.y, endPos.z)+srcPos;
		foreach (Transform go in starNum) {
			go.gameObject.GetComponent<UISprite>().color = new Color(0,0,0,1);
			go.localRotation = new Quaternion(0,0,0,0);
			Destroy(go.gameObject.GetComponent<Spin>());
		}
	}
	Vector3 srcPos = Vector3.zero;
	Vector3 vecFrom = new Vector3(500,-15-50,0);
	
	/// <summary>
	/// The score is rounded once and used for both labels; stars, the progress bar and, in stage
	/// "0", the PK panel follow from it.
	/// </summary>
	void OnPlayerUpdateScore(Vo_TemporaryData result) {
		if (result != null) {
			int score = (int)System.Math.Round(result.score);
			m_ScoreLabel.Set(score);
			m_ScoreLabel_B.setText(score.ToString());
			
			OnPlayerUpdateStarNum(result.star);
			OnPlayerUpdateScoreProgress(result);
			if (isModeWJ) {
				OnUpdateOtherScore(result);
			}
		}
	}
	/// <summary>
	/// Player score minus the PK target's score; positive means the target has been passed.
	/// </summary>
	public static int dSroce=0;
	
	void resetPkPanel() {
		if (m_Panel_Score_Face.gameObject.activeInHierarchy) {
			m_Panel_Score_Face.localPosition = vecFrom;
		}
		chaoYuanDongHua.SetActive(false);
		guanJunDongHua.SetActive(false);
	}
	
	/// <summary>
	/// Lights the first star markers white and spins them; a Spin already on a marker means it is
	/// lit, so repeats skip it. star must not exceed the marker count.
	/// </summary>
	void OnPlayerUpdateStarNum(int star)
	{
		if (star > 0) {
			for (int i = 0; i < star; i++) {
				GameObject go = starNum[i].gameObject;
				if (go.GetComponent<Spin>() == null) {
					go.GetComponent<UISprite>().color = new Color(1,1,1,1);
					go.AddComponent<Spin>().rotationsPerSecond = new Vector3(0, 0, 1);
				}
			}
		}
	}
	
	/// <summary>
	/// Runs only while the normal score panel is shown, i.e. outside stage "0".
	/// </summary>
	void OnPlayerUpdateScoreProgress(Vo_TemporaryData result)
	{
		if (this.gameObject.activeSelf && m_Panel_Score.gameObject.activeSelf) {
			int score = (int)result.score;
			int scoreMax = result.scoreMax;
			Ani_ProgressBar apb = m_Progress_Score.gameObject.GetComponent<Ani_ProgressBar>();
			if (apb == null) {
				apb = m_Progress_Score.gameObject.AddComponent<Ani_ProgressBar>();
			} 
			apb.startProAni(scoreMax, score);
		}
	}
	
	public static Vo_Top<Vo_TopData>	aimPker=null;
	List<Vo_Top<Vo_TopData>>			topData;
	
	/// <summary>
	/// Returns nothing when there is no list, or a target exists and force is false. A single entry
	/// is returned as is; otherwise the first entry in list order scoring above the rounded player
	/// score, or null if none does.
	/// </summary>
	Vo_Top<Vo_TopData> loadAimPKer(Vo_TemporaryData result, bool force){
		if (topData!=null && topData.Count>0) {
			if (aimPker==null || force) {
				int mScore= (int)Math.Round(result.score);
				if (topData.Count == 1) {
					return topData[0];
				} else {
					foreach (Vo_Top<Vo_TopData> p in topData) {
						if (p.score>mScore) {
							return p;
						}
					}
				}
			}
		}
		return null;
	}
	int m_CurrPkIndex=-1;
	/// <summary>
	/// One entry: crown and rank 1. Target at index 1: rank 1 and crown, loaded once per index
	/// change. Behind (dSroce at most 0): rank and gap shown, the face loaded from the target's
	/// icon, cached as playerId.png, or a default male or female texture. Ahead: play the surpass
	/// animation, count it, convert DJ_12 to DJ_7 when the count equals r_chaoYueNum4Chest, and
	/// pick the next target. No target yet: load one.
	/// </summary>
	void OnUpdateOtherScore(Vo_TemporaryData result) {
		if (topData!=null && topData.Count == 1) {
			StartCoroutine(PicDler.loadTexture(PicDler.instance.shader_face, icon_face, texture_huanguan, true));
			txt_otherNo.text = string.Format(StrLoader.instance.getString("PlayWindow_S4"), 1);
			txt_otherS.text = StrLoader.instance.getString("PlayWindow_S3");
			guanJunDongHua.SetActive(true);
		} else if (aimPker!=null) {
			// Example: score 1500 against a target at 1200 gives 300, so the surpass branch runs.
			dSroce = (int)(result.score-aimPker.score);
			if (aimPker.index == 1) {
				
				txt_otherNo.text = string.Format(StrLoader.instance.getString("PlayWindow_S4"), aimPker.index);
				txt_otherS.text = StrLoader.instance.getString("PlayWindow_S3");
				if (m_CurrPkIndex != aimPker.index) {
					m_CurrPkIndex = aimPker.index;
					StartCoroutine(PicDler.loadTexture(PicDler.instance.shader_face, icon_face, texture_huanguan, true));
					guanJunDongHua.SetActive(true);
				}
			} else if (dSroce <= 0){
				txt_otherNo.text = string.Format(StrLoader.instance.getString("PlayWindow_S4"), aimPker.index);
				txt_otherS.text = Mathf.Abs(dSroce).ToString();
				
				if (m_CurrPkIndex != aimPker.index) {
					m_CurrPkIndex = aimPker.index;
					if (!string.IsNullOrEmpty(aimPker.icon)) {
						PicDler.instance.DlWithCache(aimPker.icon, aimPker.playerId+".png", delegate(WWW www) {
							StartCoroutine(PicDler.loadTexture(PicDler.instance.shader_face, icon_face, www.texture, new Vector2(50,50), false));
						}); 
					} else {
						StartCoroutine(PicDler.loadTexture(PicDler.instance.shader_face, icon_face, bool.Parse(aimPker.male) ? CGame.instance.m_Txu_Male : CGame.instance.m_Txu_Female, new Vector2(50,50), false));
					}
				}
			} else { //超越
				chaoYuanDongHua.GetComponent<CUIButton>().m_Label.text = string.Format(StrLoader.instance.getString("PlayWindow_S7"), aimPker.playerName);
				CGame.instance.m_PlayingParams.SurpassListAddItem(aimPker);
				StartCoroutine("chaoYuanAni");
				CPlayingParmas.chaoYueNum++;
				if (CPlayingParmas.chaoYueNum == Service.instance.f_getConstLoad().r_chaoYueNum4Chest) {
					Service.instance.r_changeDj12ToDj7();
				}
				aimPker =loadAimPKer(result,true);
			}
		} else {
			aimPker = loadAimPKer(result,false);
		}
	}
	public UILabel txt_otherNo;
	public UILabel txt_otherS;
	public Transform icon_face;
	public Texture2D texture_huanguan;
	public GameObject chaoYuanDongHua;
	public GameObject guanJunDongHua;
	
	/// <summary>
	/// Shows the surpass animation for 3 seconds.
	/// </summary>
	IEnumerator chaoYuanAni() {
		chaoYuanDongHua.SetActive(true);
		yield return new WaitForSeconds(3f);
		chaoYuanDongHua.SetActive(false);
	}
}
