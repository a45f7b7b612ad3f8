/*
 * Runs a screen that pairs a stage picker with a per-stage leaderboard in three tabs (friends, all
 * players, location) plus a preview of the first chat message returned. Creation builds the stage
 * items and their dot indicators. Each finished drag recentres a stage, records it through
 * initParam and calls top_LoadData for the buffered tab. top_LoadData picks the grid through
 * setTabStatus and asks the Top loader; its callback feeds top_SetData, which rebuilds the rows in
 * m_grid_Tem over several frames. The static isLoading flag, set by LoadingStart and cleared by
 * LoadingEnd, blocks tab switches while a list loads.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class CFriendsTopListWindow : CWindow {
	private const string Btn_Friends = "Btn_Friends";
	private const string Btn_AllTop = "Btn_AllTop";
	private const string Btn_Location = "Btn_Location";
	private const string KEY_BufferTopTypeID = "KEY_BufferTopTypeID";
	/// <summary>
	/// Serves both as the number of chat messages requested and as the name offset of the
	/// add-friend row placed after the last rank.
	/// </summary>
	private const int chatSize = 10;
	
	public CUIButton[] m_Btns;
	public CUIButton m_StartBtn;
	public CUIButton m_SettingBtn;
	public CUIButton m_ShopBtn;

	public GameObject m_prefab_TopItem;
	public GameObject m_prefab_TopItem_AddF;
	public GameObject m_prefab_StageGrid;
	/// <summary>
	/// Row transforms in the order top_SetData added them; top_ClearItemList destroys these as a
	/// fallback.
	/// </summary>
	public List<Transform> m_ListData = new List<Transform>();

	private string buff_topID;
	private string buff_playerID;
	private string buff_typeID;
	/// <summary>
	/// True when initParam was last given the same top ID as before; together with an unchanged tab
	/// and cached data, it lets top_LoadData skip the request.
	/// </summary>
	private bool sameTopID;
	
	private bool m_ShowGuideRewared;
	
	/// <summary>
	/// Write-only switch set before the window is created; OnCreateWindow opens the guide reward
	/// window once and then clears it.
	/// </summary>
	public bool mp_ShowGuiderewared {
		set {			
			m_ShowGuideRewared = value;
		}
	}
	
	private string requestCode;
	
	private CAddFriItem m_currAddFrItem;

	public UICenterOnChild m_CenterOnChild_topList;
	public UICenterOnChild m_CenterOnChild_friendList;
	public UICenterOnChild m_CenterOnChild_locationList;
	/// <summary>
	/// This and m_grid_Tem point at the centring helper and grid of the active tab; only
	/// setTabStatus assigns them.
	/// </summary>
	private UICenterOnChild m_CenterOnChild_temList;

	public UIToggle[] m_tabBtns;
	public UIToggle m_currChecker;

	public UIGrid m_grid_Tops;
	public UIGrid m_grid_Friends;
	public UIGrid m_grid_Loacation;
	private UIGrid m_grid_Tem;
	 
	 public UIPanel m_top_dragPanel;
	
	public CUIButton m_Btn_retry;
	
	public UIScrollBar bar;

	public UISprite m_Icon_wait;

	public CUIButton onLineNumber;
	
	public GameObject dingWeiBtn;
	
	public GameObject m_VIPBtn;
	public GameObject m_LuckBtn;
	
	/// <summary>
	/// Last online count text, shown again when the online-count request returns nothing or fails.
	/// </summary>
	private string onlinNum = "500";

	/// <summary>
	/// The local player's row in the current list, used as the target of auto-centring and the
	/// locate button; null when the player is not listed.
	/// </summary>
	private CFriendsTopItem m_CFriendsTopItem;
	public IList<Vo_Top<Vo_TopData>> m_currData;
	/// <summary>
	/// Keeps top_SetData from adding a second add-friend row; top_ClearItemList resets it.
	/// </summary>
	private bool hasAddFriendButton;
	private string typeid;
	private string btnId;
	/// <summary>
	/// Static, so the count fetched by loadFriensNum can be read without a window reference; it
	/// holds the returned number minus one.
	/// </summary>
	public static int s_FriendCount;

	private GameObject centerItem;
	private Vector3 topGridPosition = new Vector3(0f, 145.6875f, 0f);
	private Vector3 dragPanelPosition = new Vector3(0f, 92f, 0f);

	/// <summary>
	/// Order matters: initStageGrid ends by calling dragFinished, whose coroutine loads the
	/// leaderboard for the centred stage a few frames later, while the chat preview request starts
	/// right away.
	/// </summary>
	public override bool OnCreateWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, CWindow.DgtOnWindowActive callBackAfterActive) {
		if(!base.OnCreateWindow(theEunmWindowID, gObjSender, callBackAfterActive)){
			return false;
		}
		
		readTypeBuffer();
		initStageGrid();
		
		SoundManager.PlayMusic("P_Index");

		if (m_ShowGuideRewared){
			CWindowManager.EnableWindow (ENUMWINDOWID.Win_GuideReward,this.gameObject);
			m_ShowGuideRewared = false;
		}

		fillText ();

		loadAllTalkData ();

		// A rating notification is queued only on iPhone builds, and only when
		// CPlayingParmas.needRequestScore allows it.
		if (CPlayingParmas.needRequestScore () && Application.platform == RuntimePlatform.IPhonePlayer) {
			RateManager.Instance.AddNotification ();
		}
		
		CLoadingWindow.hideLoadingWindow();
		
		return true;
	}

	public override bool OnDisableWindow(ENUMWINDOWID theEunmWindowID, GameObject gObjSender, CWindow.DgtOnWindowActive callBackAfterActive){
		if(!base.OnDisableWindow(theEunmWindowID, gObjSender, callBackAfterActive)){
			return false;
		}
		
		top_ClearItemList ();
		// With the cached list dropped, the next top_LoadData cannot take its early return and
		// requests again.
		m_currData = null;

		Top_Loader_Impl loader = (Top_Loader_Impl)Top_Loader<Vo_TopData>.instance;
		loader.stopAllNetworking ();
		
		BulletinLoader.instance.stopLoad();
		
		Top_Base<Vo_TopData>.onStopNetWorking = null;
		
		CWindowManager.DisableWindow (ENUMWINDOWID.Win_Talking, null);
		
		return true;
	}

	/// <summary>
	/// Must run before top_LoadData. It compares the new top ID with the buffered one before
	/// replacing it, so a repeat call with the same ID sets sameTopID true. It also refreshes the
	/// player ID used in requests and to spot the player's own row.
	/// </summary>
	public void initParam(string topID){
		sameTopID = buff_topID == topID;
		buff_topID = topID;
		buff_playerID = Service.instance.p_getPlayerBasic ().voPlayerInfo.playerId;
	}

	void Start () {
		Analysisor.sendEvt("Event_FriendsTopListWindow_Open");
	}
	
	protected override void OnBtnsClick(GameObject go) {
		CUIButton btn =go.GetComponent<CUIButton>();
		switch(btn.m_BtnValue) {
		case ENUMBTNVALUE.BTN_1:
		
			// Sends the centred stage ID to Service and applies the returned data to CPlayer; the
			// NPC model then comes from the returned stage.
			Vo_CallBackChange serverData = Service.instance.st_setPlayerRStage(m_CurrStageID);
			CPlayer.Instance.SetInfo(serverData);

			CWindowManager.DisableWindow (ENUMWINDOWID.Win_FriendTopList,this.gameObject);
			CWindowManager.EnableWindow (ENUMWINDOWID.Win_PlayerInfoMain, this.gameObject);
			
			NpcModifier.Instance.SetModel(serverData.stage.NPC_Id);

			break;
		case ENUMBTNVALUE.BTN_2:
		
			CWindowManager.EnableWindow(ENUMWINDOWID.Win_Setting, this.gameObject);
			
			break;
		case ENUMBTNVALUE.BTN_3:
			
			Vo_CallBackList call = Service.instance.p_getPlayerBasic();

			// A player with no payments, or with zero VIP reward times left, is sent to Win_TeQuan
			// in place of this window; otherwise the store opens over it on its BTN_2 tab.
			if(call.voPlayerInfo.times_pay == 0 || Service.instance.vip_getVIPRewardTimes() == 0){
				CWindowManager.DisableWindow (ENUMWINDOWID.Win_FriendTopList,this.gameObject);
				CWindowManager.EnableWindow(ENUMWINDOWID.Win_TeQuan, this.gameObject);
			}else{
				CStoreMainWindow storeWin = (CStoreMainWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_Store, this.gameObject);
				storeWin.open(ENUMBTNVALUE.BTN_2, null);
			}
			break;
		case ENUMBTNVALUE.BTN_4:
			break;
		case ENUMBTNVALUE.BTN_5:
			this.openHuoDong (go);
			break;
			
		}
	} 

	private void openHuoDong(GameObject theGo){
		CHuoDongWindow win = (CHuoDongWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_HuoDong,this.gameObject);
		win.initHuoDongData();
	}
	
	public void setHuoDongNewIcon(bool val){
		// Reads index 4 of m_Btns, so the array must hold at least five buttons.
		m_Btns[4].m_Sprite.gameObject.SetActive(val);
	}
	
	/// <summary>
	/// Loads one leaderboard type for the buffered top ID. It follows initParam and normally
	/// LoadingStart, since the cached return, an empty result, a failure and the end of top_SetData
	/// all call LoadingEnd. set2Buffer runs before the check, so the type is stored even when
	/// nothing is requested.
	/// </summary>
	public void top_LoadData(string typeID) {
		GetFriendsCount();
		bool sameType = set2Buffer(typeID);
		typeid = typeID;
		// Cached path: same tab, same top ID and a list already built, so the rows on screen are
		// kept.
		if (sameType && sameTopID && m_currData != null) {
			LoadingEnd();
			return;
		}
		
		requestCode = DateTime.UtcNow.Ticks.ToString ();
		
		setTabStatus (typeID);
		
		Top_Loader_Impl loader = (Top_Loader_Impl)Top_Loader<Vo_TopData>.instance;
		
		// Old rows go before the request starts; the wait icon shows and the retry button hides
		// until a callback runs.
		top_ClearItemList ();
		
		m_Icon_wait.gameObject.SetActive (true);
		m_Btn_retry.gameObject.SetActive (false);
		
		Top_Base<Vo_TopData>.Top_Done doneCall = delegate(IList<Vo_Top<Vo_TopData>> data) {
			// Results that arrive after the window was hidden are dropped.
			if(gameObject.activeSelf){
				bool man = Service.instance.p_getPlayerBasic().voPlayerInfo.man;

				if (data != null && data.Count>0) {
					// Location lists keep only entries whose male flag differs from the player's
					// man flag; Boolean.Parse needs "True" or "False" text. Each pass either
					// removes data[i] or advances i, and j caps the passes at 1000. Example: with
					// man=true, flags [true,false,true] become [false].
					if(buff_typeID=="TypeID_Location")
					{
						for(int i = 0,j=0;i<data.Count&&j<1000;j++)
						{
							if(Boolean.Parse(data[i].male )== man)
							{
								data.RemoveAt(i);
							}
							else
							{
								i++;								
							}							
						}							
					}
					
					// top_SetData is a coroutine because it spreads the row building over several
					// frames.
					StartCoroutine (top_SetData (data, buff_playerID));
				} else {
					LoadingEnd();
				}
			}
		};
		
		// On failure the loading flag clears and the retry button replaces the wait icon.
		Top_Base<Vo_TopData>.Top_Failed doneFaliled = delegate() {
			LoadingEnd();
			m_Icon_wait.gameObject.SetActive (false);
			m_Btn_retry.gameObject.SetActive (true);
		};
		
		switch (typeID) {
		case "TypeID_Friends":

			// Friends lists also pass the social platform from Social_pnm; the other two types
			// need only the top ID and player ID.
			loader.loadTop_Friends(buff_topID, buff_playerID, doneCall, doneFaliled, Social_pnm.getInstance().getPlat());
			break;
		case "TypeID_AllTop":
		
			loader.loadTop_Totle(buff_topID, buff_playerID, doneCall, doneFaliled);
			break;
		case "TypeID_Location":
			
			loader.loadTop_Location(buff_topID, buff_playerID, doneCall, doneFaliled);
			break;
		}
		
		// Both coroutines are started by name because StopCoroutine(string) stops only coroutines
		// started with that string; stopping first keeps a single copy of each running across
		// reloads.
		if(!string.IsNullOrEmpty(Top_Loader<Vo_TopData>.instance.Url_LoadOnlineNum)){
			StopCoroutine("loadOnlineNum");
			
			StartCoroutine("loadOnlineNum");
			
			StopCoroutine("changer4OnLineStr");
			
			StartCoroutine("changer4OnLineStr");
		}
	}
	
	
	private void GetFriendsCount(){
		
		// Starts a new friend-count request on every top_LoadData call; s_FriendCount is set when
		// it answers.
		StartCoroutine(loadFriensNum());
	}
	
	/// <summary>
	/// Cycles about every 8 seconds. While the object is active, it shows a text chosen from the
	/// largest non-zero part of the TimeSpan from Service.ca_caTime (days, else hours, else
	/// minutes, else a fixed string). After 5 seconds it swaps in CStageItem.onLineStr if that is
	/// set. Example: 0 days, 2 hours, 30 minutes formats TopList_Stage_Item_S3_1 with 2.
	/// </summary>
	private IEnumerator changer4OnLineStr(){
		while(true){
			if (gameObject.activeSelf){
				string onLineStr = null;
				TimeSpan timelen = Service.instance.ca_caTime();
				if(timelen.Days > 0){
					onLineStr = StrLoader.instance.getString("TopList_Stage_Item_S3");
					
					onLineStr = string.Format(onLineStr, timelen.Days);
					
					onLineNumber.SetText(onLineStr);
				}else if(timelen.Hours > 0){
					onLineStr = StrLoader.instance.getString("TopList_Stage_Item_S3_1");
					
					onLineStr = string.Format(onLineStr, timelen.Hours);
					
					onLineNumber.SetText(onLineStr);
				}else if(timelen.Minutes > 0){
					onLineStr = StrLoader.instance.getString("TopList_Stage_Item_S3_2");
					
					onLineStr = string.Format(onLineStr, timelen.Minutes);
					
					onLineNumber.SetText(onLineStr);
				}else{
					onLineStr = StrLoader.instance.getString("TopList_Stage_Item_S3_3");
					
					onLineNumber.SetText(onLineStr);
				}
				
				yield return new WaitForSeconds(5f);
				
				if(!string.IsNullOrEmpty(CStageItem.onLineStr)){
					onLineNumber.SetText(CStageItem.onLineStr);
				}
			}
			// This wait also runs while the object is inactive, so the loop keeps polling without
			// touching the label.
			yield return new WaitForSeconds(3f);
		}
	}
	
	private IEnumerator loadFriensNum(){
		// This is not an iterator: the URL is built at call time, and the IEnumerator from
		// WebUtil.httpGet is what StartCoroutine runs.
		string urlStr = string.Format(Top_Loader<Vo_TopData>.instance.Url_RequestFrendsNum, buff_playerID);
		return WebUtil.httpGet(urlStr, delegate(WWW www) {
			
			if(www.bytes != null && www.bytes.Length > 0){
				
				string str = Encoding.UTF8.GetString(www.bytes);
				
				if(!string.IsNullOrEmpty(str)){
					// The server count is reduced by one, so a reply of "6" gives 5; int.Parse
					// throws on text that is not a whole number.
					s_FriendCount = int.Parse(str) - 1;
				}
			}else{
				// An empty body and both error callbacks reset the count to 0.
				s_FriendCount = 0;
			}	
		}, delegate(WWW www) {
			s_FriendCount = 0;
		}, delegate(WWW www){
			s_FriendCount = 0;
		}, false, 0);

	}
	
	
	private IEnumerator loadOnlineNum(){
		// Formats the URL with 0. Success stores the count in onlinNum, and both success and the
		// first error path publish the text to CStageItem.onLineStr, which changer4OnLineStr also
		// shows.
		string urlStr = string.Format(Top_Loader<Vo_TopData>.instance.Url_LoadOnlineNum, 0);
		return WebUtil.httpGet(urlStr, delegate(WWW www) {
			if(www.bytes != null && www.bytes.Length > 0){
				
				string str = Encoding.UTF8.GetString(www.bytes);
				
				if(!string.IsNullOrEmpty(str)){
					onlinNum = str;
					CStageItem.onLineStr = string.Format(StrLoader.instance.getString("TopList_Stage_Item_S1"), onlinNum);
					
					onLineNumber.m_Label.text = CStageItem.onLineStr;
				}
			}else{

				// An empty body falls back to the last known count, initially "500".
				CStageItem.onLineStr = string.Format(StrLoader.instance.getString("TopList_Stage_Item_S1"), onlinNum);
				
				onLineNumber.m_Label.text = CStageItem.onLineStr;
			}	
		}, delegate(WWW www) {
			
			CStageItem.onLineStr = string.Format(StrLoader.instance.getString("TopList_Stage_Item_S1"), onlinNum);
			
			onLineNumber.m_Label.text = CStageItem.onLineStr;
			
		}, delegate(WWW www) {}, false, 0);
	}

	/// <summary>
	/// Rebuilds the active grid's rows across several frames. The yields let the old rows' Destroy
	/// calls, which Unity defers to the end of the frame, complete, and let the grid reposition
	/// before centring. widgetsAreStatic is off while rows are added and moved, and on again at the
	/// end.
	/// </summary>
	private IEnumerator top_SetData(IList<Vo_Top<Vo_TopData>> data, string playerID) {
		yield return null;
		
		m_top_dragPanel.widgetsAreStatic = false;
		
		yield return null;
		
		// The list must be a List, or the cast below throws. m_currData refers to the same object
		// that top_Sort then sorts in place; the locate button and top_LoadData's cached check
		// read it.
		m_currData = data;
		int lastOrder = 0;
		if (data != null && data.Count > 0) {
			data = top_Sort((List<Vo_Top<Vo_TopData>>)data);
			top_ClearItemList ();
			m_ListData.Clear ();
			
			yield return null;
			
			// Only the all-players list can get a gap row; for the other types nullFlaged starts
			// true.
			bool nullFlaged = buff_typeID != "TypeID_AllTop";
			int i = 0;
			#region -- 生成项
			
			
			
			while (i < data.Count) {
				Vo_Top<Vo_TopData> itemData = data [i];
				
				// The first time the rank jumps by more than one, a blank row named one below the
				// new rank marks the gap, once per list. Example: ranks 1,2,3,8 get a blank row
				// named 7 before rank 8, and a list starting at rank 5 gets one at the top.
				// Index-0 rows, which top_Sort moves last, never trigger it.
				if (itemData.index - lastOrder > 1 && !nullFlaged) {
					nullFlaged = true;
					
					GameObject _aimItem = NGUITools.AddChild (m_grid_Tem.gameObject, m_prefab_TopItem);
					CFriendsTopItem _aimCF = _aimItem.GetComponent<CFriendsTopItem> ();
					_aimCF.SetViewNull (true);
					_aimItem.name = (itemData.index - 1).ToString ();
					
					m_ListData.Add (_aimItem.transform);
				}
				
				GameObject aimItem = NGUITools.AddChild (m_grid_Tem.gameObject, m_prefab_TopItem);
				CFriendsTopItem aimCF = aimItem.GetComponent<CFriendsTopItem> ();
				aimCF.SetViewNull (false);
				aimCF.m_ParentWindow = this;
				aimCF.m_itemData = itemData;
				
				aimItem.name = aimCF.m_itemData.index.ToString ();
				aimCF.data2GameObj (playerID);
				
				m_ListData.Add (aimItem.transform);
				
				// The row matching the player ID becomes the centring target.
				if(aimCF.m_itemData.playerId == playerID){
					m_CFriendsTopItem = aimCF;
				}
				
				lastOrder = itemData.index;
				
				i++;
			}
			#endregion
		}
		if (!hasAddFriendButton) {
			GameObject addItem = NGUITools.AddChild (m_grid_Tem.gameObject, m_prefab_TopItem_AddF);
			// The add-friend row is named chatSize past the last rank, so a last rank of 12 gives
			// "22"; it is named "0" when data is null.
			addItem.name = (data==null ? 0 : lastOrder + chatSize).ToString();
			m_ListData.Add(addItem.transform);
			m_currAddFrItem = addItem.GetComponentInChildren<CAddFriItem>();
			
			hasAddFriendButton = true;
		}
		
		m_Icon_wait.gameObject.SetActive (false);
		
		fillText ();
		
		m_grid_Tem.repositionNow = true;
		
		yield return null;
		
		// Centring runs only when the player's row exists and the list has more than five entries;
		// the helper is disabled again a frame later.
		bool center = m_CFriendsTopItem != null && data.Count > 5;
		m_CenterOnChild_temList.enabled = center;
		if (center) {
			m_CenterOnChild_temList.CenterOn (m_CFriendsTopItem.transform);
		}
		
		yield return null;
		
		m_top_dragPanel.widgetsAreStatic = true;
		m_CenterOnChild_temList.enabled = false;
		
		LoadingEnd();
	}
	
	/**
	 * 刷新添加好友按钮
	 */
	public void reflushAddFrItem() {
		if (m_currAddFrItem != null) {
			m_currAddFrItem.reflush ();
		}
		// Reruns top_LoadData for the last requested type; with the same tab, top ID and cached
		// list, that call returns early after LoadingEnd.
		if(typeid != null)
		{
		top_LoadData(typeid);		
		}
	}
	
	
	private void OnTabBtnsClick(GameObject go) {
		
		// With no remembered tab, the second toggle (AllTop in getTabBtn's order) is assumed.
		// While a list loads, the click is undone by restoring every toggle to m_currChecker.
		// Otherwise the scroll bar resets, and a load starts only when the tab differs from btnId.
		if(m_currChecker == null){
			m_currChecker = m_tabBtns[1];
		}
		
		if(!isLoading)
		{
			bar.scrollValue = 0;
			
			UIToggle toggleTemp = go.GetComponent<UIToggle>();
				
			SoundManager.PlaySound ("A3");
			
			switch (go.name) {
			case Btn_Friends:
				if(btnId != Btn_Friends){
					LoadingStart();
					
					btnId = Btn_Friends;
					
					top_LoadData ("TypeID_Friends");
					
					Analysisor.sendEvt("Event_FriendsTopListWindow_Friend");
				}
				
				break;
			case Btn_AllTop:
				if(btnId != Btn_AllTop){
					btnId = Btn_AllTop;
					LoadingStart();
					
					top_LoadData ("TypeID_AllTop");
					
					Analysisor.sendEvt("Event_FriendsTopListWindow_AllTop");
				}
				
				break;
			case Btn_Location:
				if(btnId != Btn_Location){
					btnId = Btn_Location;
					LoadingStart();
					
					top_LoadData ("TypeID_Location");
					
					Analysisor.sendEvt("Event_FriendsTopListWindow_Location");
				}
				
				break;
			}
			
			m_currChecker = go.GetComponent<UIToggle>();
		}else{
			foreach(UIToggle btn in m_tabBtns)
			{
				btn.isChecked = btn.Equals(m_currChecker);
			}
		}
		
	}
	
	/**
	 * 清除显示列表
	 */
	private void top_ClearItemList() {
		
		// Destroys rows found by their Vo_ItemFlg component in the active grid. If that throws,
		// for instance while m_grid_Tem is still unset because setTabStatus has not run, the rows
		// tracked in m_ListData are destroyed instead. Resetting hasAddFriendButton lets the next
		// top_SetData add the add-friend row again.
		try{
			Vo_ItemFlg[] children = this.m_grid_Tem.GetComponentsInChildren<Vo_ItemFlg>();
			foreach(var child in children)
			{
				GameObject.Destroy(child.gameObject);
			}
		}catch(Exception e){
			foreach (Transform node in m_ListData) {
				GameObject.Destroy(node.gameObject);
			}
			
			Logcat.LogWarning(e.Message);
		}
		
		m_ListData.Clear();
		m_CFriendsTopItem = null;
		hasAddFriendButton = false;
	}
	
	private IList<Vo_Top<Vo_TopData>> top_Sort(List<Vo_Top<Vo_TopData>> list) {
		
		// Sorts in place by ascending index, then moves every index-0 entry to the end and returns
		// the same list. Example: indices [3,0,1,0] become [0,0,1,3], then [1,3,0,0].
		list.Sort (delegate(Vo_Top<Vo_TopData> a, Vo_Top<Vo_TopData> b) {
			return a.index - b.index;
		});
		List<Vo_Top<Vo_TopData>> tmpList = new List<Vo_Top<Vo_TopData>>();
		while (list.Count > 0 && list[0].index == 0) {
			tmpList.Add(list[0]);
			list.RemoveAt(0);
		}
		list.AddRange(tmpList);
		
		return list;
	}
	
	private void ListenBtnsClick() {
		// Handlers are assigned with =, so the repeated calls from dragFinished_IE replace them
		// instead of stacking.
		foreach(UIToggle btn in m_tabBtns)
		{
			UIEventListener.Get(btn.gameObject).onClick = OnTabBtnsClick;
		}
		
		// The locate button centres on the player's row when the list has more than five entries,
		// and turns the helper off when centring finishes.
		UIEventListener.Get(dingWeiBtn).onClick = delegate(GameObject obj) {
			m_CenterOnChild_temList.enabled = true;
			if(m_CenterOnChild_temList != null
				&& m_CFriendsTopItem != null
				&& m_currData != null
				&& m_currData.Count > 0){
				bool center = m_currData.Count > 5;
				if (center) {
					m_CenterOnChild_temList.CenterOn (m_CFriendsTopItem.transform);
					
					m_CenterOnChild_temList.onFinished = delegate() {
						m_CenterOnChild_temList.enabled = false;
					};
				}
			}
		};
	}
	
	public void initUsingBuffer() {//use it on each back to this window  
		// Rerunning initParam with the buffered ID sets sameTopID true, so the next top_LoadData
		// for the same tab reuses the cached list.
		if (buff_topID != null) {
			initParam (buff_topID);
		}
	}
	
	/************************topList 记忆 begin*****************************/
	private bool set2Buffer (string typeID) {
		// Returns true when the type is unchanged; a new type goes into buff_typeID and is written
		// to PlayerPrefs under KEY_BufferTopTypeID.
		bool sameType = buff_typeID == typeID;
		if (!sameType) {
			buff_typeID = typeID;
			PlayerPrefs.SetString(KEY_BufferTopTypeID, buff_typeID);
		} 
		return sameType;
	}
	
	private void readTypeBuffer () {
	}
	/************************topList 记忆 end*****************************/
	
	/**
	 * 弹出 TopScore窗口
	 */
	public void OnFriendItemClick(CFriendsTopItem theItem) {
		
		// Only rows that carry jsonData open the score window; its target fields are set on the
		// window object before EnableWindow activates it.
		if(!string.IsNullOrEmpty(theItem.m_itemData.jsonData))
		{
			CTopScoreShowWindow win = (CTopScoreShowWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_TopScoreShowWindow);
			win.aimTopId = buff_topID;
			win.aimPlayerId = theItem.m_itemData.playerId;
			win.voData = theItem.m_itemData;
			
			CWindowManager.EnableWindow(ENUMWINDOWID.Win_TopScoreShowWindow, gameObject);
		}
	}
	
	/// <summary>
	/// Holds the colliders turned off by disableFriListBox. Only enabled ones are recorded, so
	/// enableFriListBox leaves already-disabled colliders off, and a second disable call adds
	/// nothing.
	/// </summary>
	private IList<BoxCollider> boxCBuffer = new List<BoxCollider>();
	
	public void disableFriListBox() {
		BoxCollider[] boxCs = this.m_grid_Tem.gameObject.GetComponentsInChildren<BoxCollider>();
		foreach (BoxCollider item in boxCs) {
			if (item.enabled) {
				this.boxCBuffer.Add(item);
				item.enabled = false;
			}
		}
	}
	
	public void enableFriListBox() {
		if (this.boxCBuffer != null && this.boxCBuffer.Count > 0) {
			for (int i = 0; i < this.boxCBuffer.Count; i++) {
				this.boxCBuffer[i].enabled = true;
			}
			this.boxCBuffer.Clear();
		}
	}
	
	#region -----以下是关卡选择实现-----
	
	public UIGrid m_grid_Stages;
	
	public CenterOnChild m_CenterOnChild_Stages;
	private string m_CurrStageID;
	public CStageItem m_CurrStage;
	
	private List<Transform> m_stages = new List<Transform>();
	
	/// <summary>
	/// Static, so every instance of this window shares the loading state; LoadingStart and
	/// LoadingEnd log an error when called out of turn but still set the flag.
	/// </summary>
	private static bool isLoading = false;
	
	public static void LoadingStart() {
		Logcat.Log("LoadingStart");
		if (isLoading) {
			Logcat.LogError("LoadingStart_Fuck!");
		}
		isLoading = true;
	}
	
	public static void LoadingEnd() {
		Logcat.Log("LoadingEnd");
		if (!isLoading) {
			Logcat.LogError("LoadingEnd_Fuck!");
		}
		isLoading = false;
	}
	
	/// <summary>
	/// Adds one CStageItem per owned stage whose Vo_Stage is not hidden. indexInArray is the item's
	/// position among the shown stages, matching m_stages and the drag dots.
	/// </summary>
	private void initStageGrid() {
		clearStages();
		
		m_CenterOnChild_Stages = m_grid_Stages.GetComponent<CenterOnChild>();
		
		IList<Vo_EntyStage> esList = Service.instance.p_getPlayerInfo().voPlayerInfo.ownStages;
		int maxCount = esList.Count;
		int loadedCount = 0;
		foreach (Vo_EntyStage eItem in esList) {
			Vo_Stage sItem = Service.instance.f_getStage(eItem.stageId);
			if (!sItem.hide) {
				loadedCount++;
				
				GameObject nGameObj = NGUITools.AddChild(m_grid_Stages.gameObject, m_prefab_StageGrid);
				CStageItem nC = nGameObj.GetComponent<CStageItem>();
				nC.entyStage = eItem;
				nC.stage = sItem;
				nC.indexInArray = loadedCount - 1;
				
				// The first shown stage gets HasNext. HasPer compares against all owned stages,
				// hidden ones included, so it is set on the last item only when none are hidden.
				// Example: three of three shown give HasNext, unset, HasPer. A single shown stage
				// is then overridden to OnlyOne.
				if (loadedCount == 1) {
					nC.DragType = "DragType_HasNext";
				} else if(loadedCount == maxCount){
					nC.DragType = "DragType_HasPer";
				}
				
				m_stages.Add(nGameObj.transform);
			}
		}
		
		if (m_stages.Count == 1) {
			m_stages[0].GetComponent<CStageItem>().DragType = "DragType_OnlyOne";
		} 
		
		m_grid_Stages.repositionNow = true;
		// The grid's parent must hold a UIScrollView; the end of each drag reselects the stage.
		UIScrollView scrollView = m_grid_Stages.transform.parent.GetComponent<UIScrollView>();
		scrollView.onDragFinished = dragFinished;
		
		initDragPoint();
		
		// One call up front selects the stage centred at start and triggers the first leaderboard
		// load.
		dragFinished();
	}
	
	private void dragFinished() {
		StartCoroutine(dragFinished_IE());
	}
	
	private IEnumerator dragFinished_IE() {
		// Toggling the centring helper off and on over two frames makes it recentre on the nearest
		// stage before centeredObject is read.
		m_CenterOnChild_Stages.enabled = false;
		yield return null;
		m_CenterOnChild_Stages.enabled = true;
		yield return null;
		if (m_CenterOnChild_Stages.centeredObject != null) {
			CStageItem targetItem = m_CenterOnChild_Stages.centeredObject.GetComponent<CStageItem>();
			targetItem.bar.value = 0;
			targetItem.copy2root(this);
			targetItem.Refresh();
			ListenBtnsClick();
			ListenBtnsClick(m_Btns);
			m_CurrStageID = targetItem.stage.stageId;
			m_CurrStage = targetItem;
			
			initParam(targetItem.stage.stageId);
			
			// Each selected stage starts a load of the buffered tab, or AllTop when nothing is
			// buffered.
			LoadingStart();
			top_LoadData (getBuffTypeID());
			// The retry button's listener is destroyed and a fresh one added, so one retry handler
			// exists per stage selection.
			UIEventListener ue = targetItem.m_Btn_retry.GetComponent<UIEventListener>();
			Destroy (ue);
			ue = targetItem.m_Btn_retry.gameObject.AddComponent<UIEventListener>();
			ue.onClick += delegate(GameObject go) {
				LoadingStart();
				top_LoadData(string.IsNullOrEmpty(buff_typeID) ? "TypeID_AllTop" : buff_typeID);
			};
		}
		boxCBuffer.Clear();
		yield return null;
		// Highlights the current stage's dot; m_CurrStage must have been set by this run or an
		// earlier one.
		go2DragPoint(m_CurrStage.indexInArray);
	}
	
	private string getBuffTypeID() {
		return string.IsNullOrEmpty(buff_typeID) ? "TypeID_AllTop" : buff_typeID;
	}
	
	private void clearStages() {
		for (int i = 0; i < m_stages.Count; i++) {
			GameObject.Destroy(m_stages[i].gameObject);
		}
		m_stages.Clear();
	}
	
	public void toNextStage() {
		// Moves only when a neighbour exists, keeping the index inside m_stages.
		if (m_CurrStage.indexInArray < m_stages.Count - 1) {
			StartCoroutine(toAimStageIE(m_CurrStage.indexInArray + 1));
		}
	}
	
	public void toPerStage() {
		if (m_CurrStage.indexInArray > 0) {
			StartCoroutine(toAimStageIE(m_CurrStage.indexInArray - 1));
		}
	}
	
	/// <summary>
	/// Jumps the centring to the chosen stage, then after half a second runs the same selection as
	/// a finished drag.
	/// </summary>
	private IEnumerator toAimStageIE(int i) {
		yield return null;
		m_CenterOnChild_Stages.CenterOnTransform (m_stages[i].transform, false);
		yield return new WaitForSeconds(.5f);
		dragFinished();
	}
	
	#endregion
	#region -----以下是小点实现
	public Transform m_dragPointSrc;
	private List<Transform> m_dragPoints = new List<Transform>();
	
	private Vector3 tmp = Vector3.zero;
	
	#region init
	/// <summary>
	/// Clones the template dot once per stage, spaced by the template's x scale plus 8, then shifts
	/// the parent by half of (sum of offsets minus one step). Example: an x scale of 12 gives a
	/// step of 20, so three dots sit at 0, 20 and 40. The sum is 60, the parent moves by -20, and
	/// the dots end at -20, 0 and 20.
	/// </summary>
	private void initDragPoint() {
		if (m_stages.Count == 1) {
			m_dragPointSrc.parent.gameObject.SetActive(false);
			return;
		}
		
		int count = 0;
		Vector3 loc = Vector3.zero;
		m_dragPointSrc.parent.localPosition = Vector3.zero;
		foreach (Transform item in m_stages) {
			tmp = new Vector3(m_dragPointSrc.localScale.x + 8, 0, 0) * count;
			
			GameObject nO = Instantiate(m_dragPointSrc.gameObject) as GameObject;
			nO.transform.parent = m_dragPointSrc.parent;
			nO.transform.localPosition = m_dragPointSrc.localPosition + tmp;
			nO.transform.localScale = m_dragPointSrc.localScale;
			nO.gameObject.SetActive(true);
			nO.name = "P_" + count.ToString();
			m_dragPoints.Add(nO.transform);
			
			count++;
			loc += tmp;
		}
		m_dragPointSrc.parent.localPosition -= (loc - new Vector3(m_dragPointSrc.localScale.x + 8, 0, 0)) / 2;
	}
	#endregion
	
	/// <summary>
	/// Dims every dot to alpha 0.3 and sets the one at index to full alpha, keeping its colour;
	/// with a single stage no dots exist and nothing changes.
	/// </summary>
	private void go2DragPoint(int index) {
		if (m_stages.Count > 1) {
			UISprite sprite = null;
			Color col = Color.black;
			foreach (Transform item in m_dragPoints) {
				sprite = item.gameObject.GetComponent<UISprite>();
				col = sprite.color;
				sprite.color = new Color(col.r, col.g, col.b, 0.3f);
			}
			sprite = m_dragPoints[index].gameObject.GetComponent<UISprite>();
			col = sprite.color;
			sprite.color = new Color(col.r, col.g, col.b, 1f);
		}
	}
	#endregion
	
	/// <summary>
	/// Checks only the toggle for the type, shows only its grid, and points m_grid_Tem and
	/// m_CenterOnChild_temList at that tab, which top_SetData and top_ClearItemList then use. An
	/// unknown type hides all three grids and leaves the pointers unchanged.
	/// </summary>
	public void setTabStatus (string topTypeID) {
		UIToggle t = getTabBtn (topTypeID);
		if (t != null) {
			for (int i = 0; i < m_tabBtns.Length; i++) {
				UIToggle tempT = m_tabBtns [i];
				tempT.isChecked = tempT.Equals (t);
			}
		}
		m_grid_Tops.gameObject.SetActive (topTypeID == "TypeID_AllTop");
		m_grid_Friends.gameObject.SetActive (topTypeID == "TypeID_Friends");
		m_grid_Loacation.gameObject.SetActive (topTypeID == "TypeID_Location");
		switch (topTypeID) {
		case "TypeID_Friends":
			m_grid_Tem = m_grid_Friends;
			m_CenterOnChild_temList = m_CenterOnChild_friendList;
			break;
		case "TypeID_AllTop":
			m_grid_Tem = m_grid_Tops;
			m_CenterOnChild_temList = m_CenterOnChild_topList;
			break;
		case "TypeID_Location":
			m_grid_Tem = m_grid_Loacation;
			m_CenterOnChild_temList = m_CenterOnChild_locationList;
			break;
			
		}
	}
	
	/// <summary>
	/// Maps Friends, AllTop and Location to toggles 0, 1 and 2, and any other ID to 0. An index
	/// past the array's end returns null, as does an empty or null array.
	/// </summary>
	public UIToggle getTabBtn (string topTypeID) {
		if (m_tabBtns != null && m_tabBtns.Length > 0) {
			int index = 0;
			switch (topTypeID) {
			case "TypeID_Friends":
				index = 0;
				break;
			case "TypeID_AllTop":
				index = 1;
				break;
			case "TypeID_Location":
				index = 2;
				break;
			}
			for (int i = 0; i < m_tabBtns.Length; i++) {
				UIToggle t = m_tabBtns[i];
				if (i == index) {
					return t;
				}
			}
		} 
		return null;
	}
	
	#region --- 和服务器交互,获取并发送消息---
	public CUIButton m_t_Btn_talk;
	
	public GameObject waitIcon;
	public GameObject retryBtn;
	
	public CTalking_All_TopList m_t_ItemPrefab_TalkAll_TopList;
	private List<CTalking_All_TopList> m_t_talkingList = new List<CTalking_All_TopList>();
	
	public UILabel noMessageTip;
	
	public UILabel m_l_name;
	public UILabel m_l_msg;
	public UISprite m_icon;
	public UIPanel m_MsgPanel;
	
	/// <summary>
	/// Requests up to chatSize messages for the player and shows only the first one returned: the
	/// name in the CTalkingWindow_S8 format, plus a "laba" icon when vip is null or "0", else
	/// "vip_02". An empty result shows the no-message tip; a failure swaps the wait icon for the
	/// retry button.
	/// </summary>
	public void loadAllTalkData() {
		setWaitBtn(true);

		noMessageTip.gameObject.SetActive (false);
		m_MsgPanel.gameObject.SetActive (false);

		// Removing before adding keeps a single handler each when this runs again, as it does on
		// retry.
		UIEventListener.Get (m_t_Btn_talk.gameObject).onClick -= OnTalkingClick;
		UIEventListener.Get (m_t_Btn_talk.gameObject).onClick += OnTalkingClick;

		UIEventListener.Get (retryBtn).onClick -= OnRetryClick;
		UIEventListener.Get (retryBtn).onClick += OnRetryClick;//重试点击
		Talk_Loader_Impl loader = (Talk_Loader_Impl)Talk_Loader<Vo_TalkData>.instance;

		Vo_PlayerInfo vo = Service.instance.p_getPlayerBasic ().voPlayerInfo;

		Vo_Chat_FromClient formClient = new Vo_Chat_FromClient ();

		formClient.playerId = vo.playerId;

		formClient.chatSize = chatSize;

		Talk_Base<Vo_TalkData>.Talk_All_Done doneCall = delegate(List<Vo_Chat_Info> data) {
			waitIcon.SetActive(false);
			bool show = data != null && data.Count > 0;
			if (show) {
				Vo_Chat_Info vc = data[0]; 
				
				m_l_name.text = string.Format(StrLoader.instance.getString("CTalkingWindow_S8"), vc.playerName);


				m_l_msg.text = vc.content;

				m_icon.spriteName = vc.vip==null || vc.vip=="0" ? "laba": "vip_02";
			} else {
				noMessageTip.text = StrLoader.instance.getString("CTalkingWindow_S7");

				fillText();
			}

			m_MsgPanel.gameObject.SetActive(show);
			noMessageTip.gameObject.SetActive (!show);
		};
		Talk_Base<Vo_TalkData>.Talk_Failed failCall = delegate() {
			setWaitBtn(false);
		};
		loader.load_Talk_all (doneCall, failCall, formClient);
	}
	
	private void OnTalkingClick (GameObject go) {
		CWindowManager.EnableWindow (ENUMWINDOWID.Win_Talking, gameObject);
	}
	
	private void OnRetryClick (GameObject go) {
		loadAllTalkData ();
	}
	
	/// <summary>
	/// Shows exactly one of the wait icon and the retry button.
	/// </summary>
	private void setWaitBtn (bool val) {
		waitIcon.SetActive (val);
		retryBtn.SetActive (!val);
		fillText();
	}
	#endregion

	public delegate void OnLoading();
}
