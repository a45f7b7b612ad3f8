/*
 * ChangeGameState records the new EnumGameState, then opens and closes windows through
 * CWindowManager, sets the time scale and asks Service for run data. CPlayer's crash, arrest, die
 * and victory events are hooked only in InitFirstState, and their handlers feed back into
 * ChangeGameState. Each run gets a fresh CPlayingParmas built from the start-run result, while
 * m_Playing and m_NoviceRun last until the main windows reopen.
 */
using UnityEngine;

/// <summary>
/// Wraps the state in a reference type, so anyone holding this object sees each change.
/// </summary>
public class CGameState
{
	public EnumGameState state;
}

/// <summary>
/// 游戏(场景单例): 游戏状态机, 按状态开关窗口、开跑、暂停、死亡复活、结算.
/// </summary>
public class CGame : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; the last CGame to wake becomes the instance.
	/// </summary>
	public static CGame instance;

	//跑道(GameDoor启动时Run, 每次开跑重来)
	public RunwayController m_RoadController;

	//默认男女头像
	public Texture2D m_Txu_Male;
	public Texture2D m_Txu_Female;

	//死亡/胜利后的等待, 倒数完转入目标状态
	public CWaittingSaveUI m_WaittingSaveUI;

	public CGameState state = new CGameState();

	public CPlayingParmas m_PlayingParams = new CPlayingParmas();

	bool m_Playing;			//跑过一局还未回主界面
	bool m_NoviceRun;		//本局是新手关

	void Awake()
	{
		instance = this;
	}

	public void InitFirstState()
	{
		m_PlayingParams = new CPlayingParmas();
		CWindowManager.ClearStack();
		if (null == m_RoadController)
		{
			m_RoadController = RunwayController.Instance;
		}

		CPlayer player = CPlayer.Instance;
		player.OnWipeOut += OnPlayerCrash;
		player.OnBeingArrested += OnPlayerCrash;
		player.OnDie += OnPlayerDie;
		player.OnVictory += OnPlayerVictory;
	}

	public void ChangeGameState(EnumGameState theState, GameObject gObjSender)
	{
		// Kept so the Running case can tell a resume from other entries.
		EnumGameState lastState = state.state;
		state.state = theState;
		Logcat.Log("[CGame] " + lastState + " -> " + theState);

		switch (theState)
		{
		case EnumGameState.BeforeStart:
			OpenMainWindows(gObjSender);
			break;
		case EnumGameState.ReturnBeforeStart:
			// Runner, pooled objects and road are reset only after a played run; otherwise just
			// the main windows reopen.
			if (m_Playing)
			{
				m_Playing = false;
				CPlayer.Instance.ReStart();
				CGOPool.instance.DisableActiveObj();
				m_RoadController.Run();
			}
			OpenMainWindows(gObjSender);
			break;
		case EnumGameState.LevelStory:
			CWindowManager.DisableAllWindow(gObjSender);
			CWindowManager.ClearStack();
			CWindowManager.EnableWindow(ENUMWINDOWID.Win_LevelStory, gObjSender);
			break;
		case EnumGameState.PlayStart:
			StartPlay(gObjSender);
			break;
		case EnumGameState.Running:
			Time.timeScale = 1;
			// Only a resume closes the resume window and reapplies the item effects from the
			// continue call.
			if (EnumGameState.PlayResume == lastState)
			{
				CWindowManager.DisableWindow(ENUMWINDOWID.Win_ResumePlay, gObjSender);
				ShowItemEffects(Service.instance.td_continue());
			}
			break;
		case EnumGameState.PlayPause:
			Service.instance.td_pause();
			// A zero time scale halts Time.deltaTime-driven movement until a later state sets it
			// back to 1.
			Time.timeScale = 0;
			CWindowManager.EnableWindow(ENUMWINDOWID.Win_PausePlayCenter, gObjSender);
			CWindowManager.EnableWindow(ENUMWINDOWID.Win_PausePlayLeft, gObjSender);
			break;
		case EnumGameState.PlayResume:
			CWindowManager.DisableWindow(ENUMWINDOWID.Win_PausePlayCenter, gObjSender);
			CWindowManager.DisableWindow(ENUMWINDOWID.Win_PausePlayLeft, gObjSender);
			CWindowManager.EnableWindow(ENUMWINDOWID.Win_ResumePlay, gObjSender);
			break;
		case EnumGameState.PlayDie:
			// The collision result is fetched once per death; a successful revive clears it, so
			// the next death fetches again.
			if (null == m_PlayingParams.mp_VoChangeOnPlayerCollition)
			{
				m_PlayingParams.OnPlayerCollision(Service.instance.td_getRunData());
			}
			//死亡状态演完倒地后通知OnDie, 再等待复活界面
			CPlayer.Instance.SetState(CPlayerState.ENUMPLAYERSTATE.DIE);
			break;
		case EnumGameState.WaittingRevive:
			CWaittingReviveWindow reviveWin = (CWaittingReviveWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_WaittingRevive);
			// PlayOver is set as the window's target before the window opens.
			reviveWin.m_TargetGameState = EnumGameState.PlayOver;
			CWindowManager.EnableWindow(ENUMWINDOWID.Win_WaittingRevive, gObjSender);
			break;
		case EnumGameState.PlayOver:
			Time.timeScale = 1;
			Vo_CallBackChange voOver = Service.instance.td_settlement();
			// Replaces the run data with the settlement, keeping the stage, before the score
			// window submits it.
			m_PlayingParams.OnPlayOver(voOver);
			CWindowManager.DisableAllWindow(gObjSender);
			CWindowManager.ClearStack();
			CSubmitScoreWindow submitWin = (CSubmitScoreWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_SubmitScore, gObjSender);
			submitWin.SubmitScore(voOver.voPlayerInfo, voOver.result);
			break;
		}
	}

	/// <summary>
	/// 主界面: 顶栏(金币钻石)、返回键、底栏、排行榜(开跑入口).
	/// </summary>
	void OpenMainWindows(GameObject gObjSender)
	{
		Time.timeScale = 1;
		CWindowManager.DisableAllWindow(gObjSender);
		CWindowManager.ClearStack();

		//新手关跑完(或跳过)回来, 领新手奖励并起名
		CFriendsTopListWindow topWin = (CFriendsTopListWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_FriendTopList);
		// The novice reward shows only after a novice run once the server no longer marks the
		// player a novice; clearing the flag limits it to one showing.
		topWin.mp_ShowGuiderewared = m_NoviceRun && !Service.instance.p_getPlayerInfo().voPlayerInfo.novice();
		m_NoviceRun = false;

		CWindowManager.EnableWindow(ENUMWINDOWID.Win_TopRight, gObjSender);
		CWindowManager.EnableWindow(ENUMWINDOWID.Win_TopLeft, gObjSender);
		CWindowManager.EnableWindow(ENUMWINDOWID.Win_BeforeStart, gObjSender);
		CWindowManager.EnableWindow(ENUMWINDOWID.Win_FriendTopList, gObjSender);
	}

	void StartPlay(GameObject gObjSender)
	{
		Time.timeScale = 1;
		CWindowManager.DisableAllWindow(gObjSender);
		CWindowManager.ClearStack();

		Vo_CallBackChange voStart = Service.instance.td_startRun();
		// The stage is looked up from the returned stage id and attached before CPlayingParmas
		// keeps the result.
		voStart.stage = Service.instance.f_getStage(voStart.result.currStageId);
		m_PlayingParams = new CPlayingParmas(voStart);
		m_NoviceRun = voStart.result.noviceMode;
		m_Playing = true;

		CGOPool.instance.DisableActiveObj();
		CPlayer player = CPlayer.Instance;
		player.SetInfo(voStart);
		player.ReStart();
		m_RoadController.Run();

		CWindowManager.EnableWindow(ENUMWINDOWID.Win_Running, gObjSender);
		if (m_NoviceRun)
		{
			CWindowManager.EnableWindow(ENUMWINDOWID.Win_GuideSkip, gObjSender);
		}

		// Set directly rather than through ChangeGameState, so the Running case does not run;
		// crashes are accepted from here on.
		state.state = EnumGameState.Running;
		//开场状态: 起跑后转入跑动状态
		player.SetState(CPlayerState.ENUMPLAYERSTATE.BEGIN);
	}

	void ShowItemEffects(Vo_CallBackChange theVo)
	{
		foreach (Vo_ItemEffect effect in theVo.itemEffectChange)
		{
			PropertyController.Instance.ShowPropertyEffect(effect);
		}
	}

	/// <summary>
	/// 等待界面倒数完再转入目标状态(没有等待界面时立即转入).
	/// </summary>
	void WaitThen(EnumGameState theTarget)
	{
		if (null == m_WaittingSaveUI)
		{
			ChangeGameState(theTarget, gameObject);
			return;
		}
		m_WaittingSaveUI.m_TargetGameState = theTarget;
		m_WaittingSaveUI.gameObject.SetActive(true);
		m_WaittingSaveUI.ResetParameter();
	}

	//撞死或被追上
	void OnPlayerCrash()
	{
		// After the first crash the state is PlayDie, so repeated crash or arrest events are
		// ignored.
		if (EnumGameState.Running == state.state)
		{
			ChangeGameState(EnumGameState.PlayDie, gameObject);
		}
	}

	void OnPlayerDie()
	{
		// Any other state goes to OnPlayerCrash, which acts only while Running.
		if (EnumGameState.PlayDie == state.state)
		{
			WaitThen(EnumGameState.WaittingRevive);
		}
		else
		{
			OnPlayerCrash();
		}
	}

	void OnPlayerVictory()
	{
		if (EnumGameState.Running == state.state)
		{
			// The runner stops at once; PlayOver follows once the wait UI is done.
			CPlayer.Instance.StopMove();
			WaitThen(EnumGameState.PlayOver);
		}
	}

	//手机返回键或切到后台: 跑动中暂停
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			TryPause();
		}
	}

	void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			TryPause();
		}
	}

	void TryPause()
	{
		// Only the RUNNING player state pauses, so the BEGIN wait and the DIE state cannot be
		// paused.
		if (EnumGameState.Running == state.state && CPlayerState.ENUMPLAYERSTATE.RUNNING == CPlayer.Instance.stateEnum)
		{
			ChangeGameState(EnumGameState.PlayPause, gameObject);
		}
	}
}
