using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameBoot;

// The end of a run as the player drives it from the main menu: pause, death and the revive window, game over, the open box.
public class RunEndTests
{
	static EnumGameState State => CGame.instance.state.state;
	static void Click(string path) => Run("click " + Cam + path);

	// A new player skips the tutorial, takes its reward (10 gems, a box) and starts a run from the main menu.
	static string StartRun(Action atMenu = null)
	{
		string data = GameBoot.Boot();
		Click("CGuideEntry/BTN_1"); Run("wait 1");
		Click("CGuideSkipWindow/BTN_1"); Run("wait 3");
		Click("CGuideReward/m_RewardBtn"); Run("wait 2");
		atMenu?.Invoke();
		Click("CFriendsTopListWindow/BTN_1"); Run("wait 1");
		Click("CPlayerInfoMainWindow/BTN_1"); Run("wait 8");
		Assert.Equal(EnumGameState.Running, State);
		return data;
	}

	// The run goes on until the player crashes into an obstacle and the revive window opens.
	static void UntilDead() => Until(ENUMWINDOWID.Win_WaittingRevive);

	// Game time runs on until one of the windows opens; the score board answers over real HTTP.
	static void Until(params ENUMWINDOWID[] ids)
	{
		// At most 160 quarter-second steps, so 40 s of game time. The short real-time sleep
		// between steps gives the board's HTTP answers time to come back, since they do not move
		// with game time.
		for (int i = 0; i < 160 && !ids.Any(IsOpen); i++) { Run("wait 0.25"); System.Threading.Thread.Sleep(5); }
		// The message lists the active windows, so a timeout shows where the run stood.
		Assert.True(ids.Any(IsOpen), string.Join(",", ids) + " not open: " + Windows());
	}

	/// <summary>
	/// Lists only windows active in the hierarchy. It is used in assert messages.
	/// </summary>
	static string Windows() => string.Join(",", CWindowManager.m_WindowList.Values.Where(w => w.gameObject.activeInHierarchy).Select(w => w.m_WindowID));

	/// <summary>
	/// Gold, total item count, unlocked roles and unlocked vehicles: a box prize changes at least
	/// one of them.
	/// </summary>
	static (int, int, int, int) Wealth() => (PlayerInfo.gold, PlayerInfo.ownItemsH.Values.Cast<Vo_EntyItem>().Sum(i => i.count),
		PlayerInfo.ownRolesH.Values.Cast<Vo_EntyRole>().Count(r => r.unlock), PlayerInfo.ownVehiclesH.Values.Cast<Vo_EntyVehicles>().Count(v => v.unlock));

	[Fact]
	public void BackKeyPausesResumeCountsDownToRunningExitGoesHome()
	{
		StartRun();
		Run("key Escape");
		Assert.True(IsOpen(ENUMWINDOWID.Win_PausePlayCenter) && IsOpen(ENUMWINDOWID.Win_PausePlayLeft));
		// Pausing stops game time: timeScale is 0.
		Assert.Equal((EnumGameState.PlayPause, 0f), (State, Time.timeScale));
		Click("CPausePlayWindowCenter/BTN_1");
		Assert.True(IsOpen(ENUMWINDOWID.Win_ResumePlay) && !IsOpen(ENUMWINDOWID.Win_PausePlayCenter));
		Run("wait 1");
		Assert.Equal(EnumGameState.PlayResume, State); // 3-2-1 in real time while the game stands still
		Run("wait 2");
		// After the 3 s countdown the game runs at full speed and the resume window is closed.
		Assert.Equal((EnumGameState.Running, 1f, false), (State, Time.timeScale, IsOpen(ENUMWINDOWID.Win_ResumePlay)));
		Run("key Escape");
		Click("CPausePlayWindowCenter/BTN_2");
		// Exit leads back to the menu state, not to game over.
		Assert.Equal(EnumGameState.ReturnBeforeStart, State);
		Assert.True(IsOpen(ENUMWINDOWID.Win_BeforeStart) && !IsOpen(ENUMWINDOWID.Win_Running));
	}

	[Fact]
	public void DeathOffersARevivePaidInGemsAndOnePersevereInGold()
	{
		StartRun();
		UntilDead();
		int gems = Count("DJ_13"), gold = PlayerInfo.gold;
		Click("CWaittingReviveWindow/BTN_2");
		// The first revive takes 2 DJ_13 and puts the runner back to running.
		Assert.Equal((EnumGameState.Running, CPlayerState.ENUMPLAYERSTATE.RUNNING, gems - 2), (State, CPlayer.Instance.stateEnum, Count("DJ_13")));
		UntilDead();
		Assert.Equal("X4", GameObject.Find("UI Root/Camera/CWaittingReviveWindow/lb_fuHuoShiZi").GetComponent<UILabel>().text); // the second revive costs more
		Click("CWaittingReviveWindow/BTN_1");
		// Persevering costs 100 gold.
		Assert.Equal((EnumGameState.Running, gold - 100), (State, PlayerInfo.gold));
		UntilDead();
		Assert.False(GameObject.Find("UI Root/Camera/CWaittingReviveWindow/BTN_1").GetComponent<BoxCollider>().enabled); // once a run
	}

	[Fact]
	public void TooLittleGoldToPersevereOpensTheAlertInsteadOfRunningOnForFree()
	{
		StartRun(() => { Run("type Cheats gold:-1950"); Run("click Cheats/Submit"); }); // 50 of the 100 it costs
		UntilDead();
		Click("CWaittingReviveWindow/BTN_1");
		// Nothing is charged: the 50 gold stay and the run does not resume.
		Assert.Equal((true, 50), (IsOpen(ENUMWINDOWID.Win_JustBuy), PlayerInfo.gold));
		Assert.NotEqual(EnumGameState.Running, State);
	}

	[Fact]
	public void TooFewGemsOfferGemsToBuy_APaidOfferRevives_AnUnpaidOneEndsTheRun()
	{
		// Spends the gems at the menu down to none, as the next assert checks.
		StartRun(() => { Service.instance.gem_buyStoreItem(Service.instance.f_getPay(2)); Service.instance.gem_buyStoreItem(Service.instance.f_getPay(6)); });
		Assert.Equal(0, Count("DJ_13"));
		UntilDead();
		Click("CWaittingReviveWindow/BTN_2");
		Assert.True(IsOpen(ENUMWINDOWID.Win_JustBuy) && !IsOpen(ENUMWINDOWID.Win_WaittingRevive));
		UICamera.Notify(GameObject.Find("UI Root/Camera/CJustBuyWindow/YES"), "OnClick", null); // the offer (P_8, 10 gems) goes to the phone
		GameObject.Find("Payer_OSCB_Impl").SendMessage("onPaySuccess", "{\"waresIndex\":8}"); // ... which answers paid
		// 0 + 10 bought - 2 for this revive leaves 8 gems, and the run goes on.
		Assert.Equal((EnumGameState.Running, 8, false), (State, Count("DJ_13"), IsOpen(ENUMWINDOWID.Win_JustBuy)));
		UntilDead();
		Click("CWaittingReviveWindow/BTN_2"); // 4 of 8
		UntilDead();
		Click("CWaittingReviveWindow/BTN_2"); // 8 wanted, 4 had
		Click("CJustBuyWindow/YES"); // the phone answers unpaid
		Assert.False(IsOpen(ENUMWINDOWID.Win_JustBuy));
		// Unpaid, the revive window does not come back: the run is over and the 4 gems stay.
		Assert.Equal((EnumGameState.PlayOver, 4), (State, Count("DJ_13")));
	}

	[Fact]
	public void GivingUpSettlesTheRunsGoldWhichIsStillThereAfterARestart()
	{
		string data = StartRun();
		UntilDead();
		// The run's gold is a float, rounded here to whole gold as it is added to the player's.
		int gold = PlayerInfo.gold, runGold = (int)Math.Round(Service.instance.td_getRunData().result.gold);
		Assert.True(runGold > 0);
		Click("CWaittingReviveWindow/BTN_3");
		// Giving up adds the run's gold at once, before the boxes and game over.
		Assert.Equal(gold + runGold, PlayerInfo.gold);
		Until(ENUMWINDOWID.Win_Everyday); // the score went to the board; a box is waiting
		// A reboot from the saved data shows the gold was written out, not only held in memory.
		GameBoot.Boot(data);
		Assert.Equal(gold + runGold, PlayerInfo.gold);
	}

	[Fact]
	public void BoxesOpenIntoPrizes_ThenGameOver_PlayAgain_AndWithoutBoxesTheEndGoesStraightToGameOver()
	{
		StartRun();
		UntilDead();
		Click("CWaittingReviveWindow/BTN_3");
		Until(ENUMWINDOWID.Win_Everyday);
		Assert.Equal(2, Count("DJ_7"));
		Assert.EndsWith("2", GameObject.Find("UI Root/Camera/EverydayWindow/m_talkLable").GetComponent<UILabel>().text); // "free opens: 2"
		// At most 6 opens, so a count that never falls cannot loop forever. The loop stops once
		// DJ_7 is gone.
		for (int i = 0; i < 6 && Count("DJ_7") > 0; i++)
		{
			Assert.False(GameObject.Find("UI Root/Camera/EverydayWindow/BTN_2").GetComponent<BoxCollider>().enabled); // no leaving a free box
			var (gold, items, roles, vehicles) = Wealth();
			Click("EverydayWindow/BTN_1");
			Run("wait 8"); // the wheel turns 1 to 2.5 s, then stops on the prize
			Assert.True(Wealth() != (gold, items - 1, roles, vehicles) || IsOpen(ENUMWINDOWID.Win_GoodLuck)); // a box spent, a prize got (RMB_: the good-luck window)
		}
		// With no box left, the leave button works and opens game over.
		Click("EverydayWindow/BTN_2");
		Assert.True(IsOpen(ENUMWINDOWID.Win_GameOver) && !IsOpen(ENUMWINDOWID.Win_Everyday), Windows());
		Click("CGameOverWindow/BTN_1");
		Assert.True(IsOpen(ENUMWINDOWID.Win_PlayerInfoMain));
		Click("CPlayerInfoMainWindow/BTN_1"); Run("wait 8");
		UntilDead();
		// No click: the wait runs past the revive time limit.
		Run("wait " + (Service.instance.f_getConstLoad().resurrectionTime + 1)); // the revive offer runs out
		Until(ENUMWINDOWID.Win_GameOver, ENUMWINDOWID.Win_Celebrate);
		if (IsOpen(ENUMWINDOWID.Win_Celebrate)) Click("CCelebrateWindow/BTN_9"); // passed someone on the board: the rank-up, then leave
		Assert.True(IsOpen(ENUMWINDOWID.Win_GameOver), Windows());
		// This run got no box, so the box window is skipped.
		Assert.False(IsOpen(ENUMWINDOWID.Win_Everyday));
	}

	[Fact]
	public void WithoutBoxOrGemsTheBoxOffersTheStore()
	{
		StartRun(() => { Service.instance.gem_buyStoreItem(Service.instance.f_getPay(2)); Service.instance.gem_buyStoreItem(Service.instance.f_getPay(6)); });
		UntilDead();
		Click("CWaittingReviveWindow/BTN_3");
		Until(ENUMWINDOWID.Win_Everyday);
		// Opens boxes until none is left and no gems pay for one; then the alert offers the store.
		// 12 opens bound the loop.
		for (int i = 0; i < 12 && !IsOpen(ENUMWINDOWID.Win_ErrorAlert); i++) { Click("EverydayWindow/BTN_1"); Run("wait 8"); }
		Assert.True(IsOpen(ENUMWINDOWID.Win_ErrorAlert), Count("DJ_7") + " " + Count("DJ_13") + " " + Windows() + GameObject.Find("UI Root/Camera/EverydayWindow/m_txt_title")?.GetComponent<UILabel>().text);
		Click("CErrorAlertWindow/YES");
		Assert.True(IsOpen(ENUMWINDOWID.Win_Store));
	}
}
