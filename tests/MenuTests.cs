using System;
using UnityEngine;
using Xunit;
using static GameBoot;

// New player, main menu, daily sign-in, tasks, activities, settings, notices, dialogs and cheats, driven as a player does.
public class MenuTests
{
	[Fact]
	public void ANewPlayerPicksAGenderSkipsTheTutorialAndTakesTheNoviceRewardUnderTheNameTyped()
	{
		GameBoot.Boot();
		// BTN_2 picks the female role.
		Click("CGuideEntry/BTN_2");
		Assert.False(PlayerInfo.man);
		Assert.Equal("Stand-in Phone", PlayerInfo.palyerName); // the device model
		Click("CGuideSkipWindow/BTN_1");
		Assert.True(GameBoot.IsOpen(ENUMWINDOWID.Win_GuideReward) && GameBoot.IsOpen(ENUMWINDOWID.Win_BeforeStart));
		// So the new player had 50 gems and one box key before the novice reward.
		Assert.Equal((60, 2), (Gems, Count("DJ_7"))); // +10 gems, +1 box key
		// The type command takes the widget path, then the text after a space.
		GameBoot.Run("type " + Cam + "CGuideReward/input Speedy");
		Click("CGuideReward/m_RewardBtn");
		Assert.Equal("Speedy", PlayerInfo.palyerName);
		Assert.False(GameBoot.IsOpen(ENUMWINDOWID.Win_GuideReward));
	}

	// BTN_3 of the main menu: today's free spin, then the next day's sign-in continues the run of days.
	[Fact]
	public void TheDailySpinGivesTodaysAwardAndSigningInTheNextDayCountsTwoDays()
	{
		string data = Menu();
		// The first sign-in of the day happens on opening, which gives one award.
		Click("CBeforeStartWindow/BTN_3");
		Assert.Equal(1, Service.instance.da_todayAwardsSurplusAwards());
		var w = Win<EverydayWindow>(ENUMWINDOWID.Win_Everyday);
		string title = w.m_txt_title.text;
		Click("EverydayWindow/BTN_1");
		// The spin needs time to stop before the title shows the prize.
		GameBoot.Run("wait 5");
		Assert.Equal(0, Service.instance.da_todayAwardsSurplusAwards());
		Assert.NotEqual(title, w.m_txt_title.text); // the prize won

		DaysPass(1); // the last sign-in was yesterday
		// A boot on the same data folder stands for the next day's start.
		Menu(data);
		Click("CBeforeStartWindow/BTN_3");
		Assert.Equal(2, Service.instance.da_getSignConsecutiveDays());
		w = Win<EverydayWindow>(ENUMWINDOWID.Win_Everyday);
		// Marks are indexed from 0: the second day's mark shows, the third's does not.
		Assert.True(w.m_dayCount_gougou[1].gameObject.activeSelf && !w.m_dayCount_gougou[2].gameObject.activeSelf);
		Assert.Equal(1, Service.instance.da_todayAwardsSurplusAwards()); // day 2 of 1,1,2,2,3,3,3
	}

	// No free spin left and too few gems: the alert shows the error key's text and YES opens the gem tab of the store.
	[Fact]
	public void ASpinWithoutFreeTurnsOrGemsShowsTheAlertThatLeadsToTheGemTab()
	{
		Menu();
		Click("CBeforeStartWindow/BTN_3");
		// Stops as soon as the alert opens, and gives up after four spins.
		for (int i = 0; i < 4 && !GameBoot.IsOpen(ENUMWINDOWID.Win_ErrorAlert); i++) // the free turn, the box key, then gems
		{
			GameBoot.Run("type Cheats gem:0");
			GameBoot.Run("click Cheats/Submit");
			Click("EverydayWindow/BTN_1");
			GameBoot.Run("wait 5");
		}
		Assert.Equal(StrLoader.instance.getString("ErrStr_exception_9"), Win<CErrorAlertWindow>(ENUMWINDOWID.Win_ErrorAlert).m_TextLabel.text);
		Click("CErrorAlertWindow/YES");
		// m_ChkBtns[1] is the gem tab.
		Assert.True(GameBoot.IsOpen(ENUMWINDOWID.Win_Store) && Win<CStoreMainWindow>(ENUMWINDOWID.Win_Store).m_ChkBtns[1].value);
	}

	// A role upgraded to level 2 finishes RW_1; its claim pays 500 gold once and the next task takes its place.
	[Fact]
	public void AFinishedTaskIsClaimedOnceAndTheNextTaskFollows()
	{
		Menu();
		Click("CBeforeStartWindow/BTN_1");
		// Reaching level 2 finishes RW_1 and opens the task-completed window.
		Click("CRoleInfoWindow/m_LevelUpBtn");
		Assert.True(GameBoot.IsOpen(ENUMWINDOWID.Win_TaskCompleted));
		Click("CTopLeftWindow/BTN_1");
		Click("CTopRightWindow/BTN_3");
		Click("CHuoDongWindow/m_RBtn");
		int gold = PlayerInfo.gold;
		Click("CHuoDongWindow/m_ItemDetail/m_RewardBtn");
		Assert.Equal(gold + 500, PlayerInfo.gold);
		Assert.True(GameBoot.IsOpen(ENUMWINDOWID.Win_RewardResult));
		// RW_1 leaves the task list once claimed; RW_50 stays and RW_2 is added.
		Assert.Equal(new[] { "RW_50", "RW_2" }, PlayerInfo.ownTaskN.ConvertAll(t => t.id).ToArray());
		// A second claim is refused with exception_37 and pays nothing.
		Assert.Equal("exception_37", Service.instance.task_TaskNAward("RW_1").error[0]);
		Assert.Equal(gold + 500, PlayerInfo.gold);
	}

	// ACT_4 pays 5 gems once a day: after the claim it shows a countdown and a second claim gives nothing.
	[Fact]
	public void TheDailyLoginActivityIsClaimedOnceADay()
	{
		Menu();
		// The dot shows there is an activity reward to claim.
		Assert.True(Win<CTopRightWindow>(ENUMWINDOWID.Win_TopRight).m_Btns[2].GetComponent<CHuoDongEntryBtn>().m_Btn.m_Sprite.gameObject.activeSelf); // the dot
		Click("CTopRightWindow/BTN_3");
		Assert.Equal("Daily Login", Win<CHuoDongWindow>(ENUMWINDOWID.Win_HuoDong).m_ItemDetail.title.text);
		int gems = Gems;
		Click("CHuoDongWindow/m_ItemDetail/m_RewardBtn");
		Assert.Equal(gems + 5, Gems);
		Assert.True(GameBoot.IsOpen(ENUMWINDOWID.Win_RewardResult));
		Assert.False(Service.instance.act_showActivity(0).activityList.Find(a => a.id == "ACT_4").canAward);
		// Claiming through the service, bypassing the window, still gives nothing the same day.
		Service.instance.act_try2GetRewardA("ACT_4", 0);
		Assert.Equal(gems + 5, Gems);
	}

	[Fact]
	public void MusicSwitchedOffStaysOffAfterARestart()
	{
		string data = Menu();
		Click("CFriendsTopListWindow/BTN_2");
		Assert.Equal("1.0.0", Win<CSettingWindow>(ENUMWINDOWID.Win_Setting).version.text);
		Click("CSettingWindow/soundBg_huaiKuai");
		GameBoot.Run("wait 1"); // the switch slides over
		Assert.Equal(0f, SoundManager.currMusicVolume);
		Menu(data);
		Assert.Equal("close", PlayerPrefs.GetString("PNM_BgSoundKey")); // what SoundManager starts from
		Click("CFriendsTopListWindow/BTN_2");
		// Only music was switched off: its off mark shows, the effects' does not.
		Assert.True(Win<CSettingWindow>(ENUMWINDOWID.Win_Setting).soundBg_guan.activeSelf);
		Assert.False(Win<CSettingWindow>(ENUMWINDOWID.Win_Setting).soundEffect_guan.activeSelf);
	}

	// Rating pays the score reward (10 gems, 500 gold) the first time only.
	[Fact]
	public void RatingFromTheSettingsPaysItsRewardOnce()
	{
		Menu();
		Click("CFriendsTopListWindow/BTN_2");
		(int, int) before = (Gems, PlayerInfo.gold);
		Click("CSettingWindow/BTN_4");
		// The second rating pays nothing, so the total is one reward.
		Click("CSettingWindow/BTN_4");
		Assert.Equal((before.Item1 + 10, before.Item2 + 500), (Gems, PlayerInfo.gold));
	}

	// The notice strip of the top bar loads bulletin.txt from the resource host into the notice list;
	// at start the first line of notifycation.txt went to the phone for its reminder.
	[Fact]
	public void TheNoticeStripShowsTheResourceHostsNoticesAndThePhoneGetsTheReminder()
	{
		var log = new System.IO.StringWriter();
		System.IO.TextWriter err = Console.Error;
		// The phone reminder is written to standard error during start, so only the boot is
		// captured, and the stream is restored even if it throws.
		Console.SetError(log);
		try { Menu(); } finally { Console.SetError(err); }
		Assert.Contains("saveNotifyInfo(Your gems are waiting, Come back and claim today's sign-in reward., )", log.ToString());
		Click("CTopRightWindow/BTN_5");
		Assert.True(GameBoot.IsOpen(ENUMWINDOWID.Win_Notice));
		Transform grid = Win<CNoticeWindow>(ENUMWINDOWID.Win_Notice).grid.transform;
		// Both notices, in file order.
		Assert.Equal(2, grid.childCount);
		Assert.Equal("Welcome", grid.GetChild(0).GetComponent<ItemNotice>().title.text);
		Assert.Equal("Lucky draw", grid.GetChild(1).GetComponent<ItemNotice>().title.text);
	}

	[Fact]
	public void TheCheatConsoleChangesGoldBothWaysAndTogglesTheTestRoad()
	{
		Menu();
		int gold = PlayerInfo.gold;
		GameBoot.Run("type Cheats gold:100");
		GameBoot.Run("click Cheats/Submit");
		Assert.Equal(gold + 100, PlayerInfo.gold);
		GameBoot.Run("wait 2"); // the top bar counts up
		Assert.Equal((gold + 100).ToString(), Win<CTopRightWindow>(ENUMWINDOWID.Win_TopRight).m_GoldLabel.text);
		GameBoot.Run("type Cheats gold:-50");
		GameBoot.Run("click Cheats/Submit");
		// A negative amount takes gold away: +100 then -50 leaves +50.
		Assert.Equal(gold + 50, PlayerInfo.gold);
		GameBoot.Run("click Cheats/open_testRoad");
		Assert.Equal(ENUMTestState.RoadYD, Service.roadM);
		GameBoot.Run("click Cheats/close_testRoad");
		Assert.Equal(ENUMTestState.Normal, Service.roadM);
	}
}
