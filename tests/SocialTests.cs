using UnityEngine;
using Xunit;
using static GameBoot;

// Share and bind through the social bridge (Social_pnm → the activity stand-in → Social_OSCB_Impl).
public class SocialTests
{
	const string Settings = "CFriendsTopListWindow/StageView/Stages/StageGrid(Clone)#0/m_SettingBtn";

	static void Click(string path) => GameBoot.Click(path, 2);
	static Vo_Player SavedPlayer => Service.instance.serviceArchive.getPayer();
	static int Gold => PlayerInfo.gold;
	/// <summary>
	/// The social side answers by message to the bridge object; the 1 s wait lets the answer take
	/// effect.
	/// </summary>
	static void SocialAnswers(string method, string arg) { GameObject.Find("Social_OSCB_Impl").SendMessage(method, arg); GameBoot.Run("wait 1"); }

	// A fresh player at the main menu (gender chosen, tutorial skipped).
	static void ToMenu()
	{
		GameBoot.Boot();
		// Gender and name are set directly, so the menu opens without the first-run windows.
		Service.instance.p_setMale(true, "Ann");
		Service.instance.n_skipNovice();
		CGame.instance.ChangeGameState(EnumGameState.BeforeStart, null);
		GameBoot.Run("wait 3");
	}

	// After a run on stage 0 that ends with this score (its score goes on the board): its free boxes opened, then leave to the game-over window.
	static void ToGameOver(float score)
	{
		Click("CFriendsTopListWindow/BTN_1");
		// The states are driven directly instead of a played run; the score is set between start
		// and over.
		CGame.instance.ChangeGameState(EnumGameState.PlayStart, null);
		Service.instance.su_temData.setScore(score);
		CGame.instance.ChangeGameState(EnumGameState.PlayOver, null);
		GameBoot.Run("wait 3");
		for (int i = 0; i < 10 && !GameBoot.IsOpen(ENUMWINDOWID.Win_GameOver); i++) // leave goes once no free box is left
		{
			Click("EverydayWindow/BTN_2");
			// Leaving is refused while a free box is left, so one is opened and its wheel given 4
			// s.
			if (!GameBoot.IsOpen(ENUMWINDOWID.Win_GameOver)) { Click("EverydayWindow/BTN_1"); GameBoot.Run("wait 4"); }
		}
	}

	[Fact]
	public void AShareAfterARunGivesTheShareRewardOnceADay()
	{
		ToMenu();
		ToGameOver(500);
		CGameOverInfoView_Win view = ((CGameOverWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_GameOver)).m_WonView;
		// The first day's share reward is 100 gold.
		Assert.Equal("x100", view.txt_share_2.text);
		int gold = Gold;
		Click("CGameOverWindow/BTN_7");
		Assert.Equal(1, SavedPlayer.times_share);
		Assert.Equal(gold + 100, Gold);
		Assert.True(view.share_panelB.gameObject.activeSelf); // no share reward left today

		// Another share the same day counts but pays nothing.
		Click("CGameOverWindow/BTN_8");
		Assert.Equal(2, SavedPlayer.times_share);
		Assert.Equal(gold + 100, Gold);
	}

	// The reward follows the days shared in a row (shareReward: day 1 100 gold, day 2 200 gold, day 3 on 2 gems); a missed day starts again.
	[Fact]
	public void TheShareRewardFollowsTheDaysSharedInARow()
	{
		ToMenu();
		ToGameOver(300);
		Click("CGameOverWindow/BTN_7");
		// Taken after the day-1 share has paid its 100 gold.
		int gold = Gold, gems = Gems;
		DaysPass(1, "KEY_DS_Sign");
		Click("CGameOverWindow/BTN_7");
		// Day 2 pays 200 gold.
		Assert.Equal(gold + 200, Gold);
		DaysPass(1, "KEY_DS_Sign");
		Click("CGameOverWindow/BTN_7");
		// Day 3 pays 2 gems.
		Assert.Equal(gems + 2, Gems);
		DaysPass(1, "KEY_DS_Sign");
		Click("CGameOverWindow/BTN_7");
		// Day 4 and on still pay 2 gems.
		Assert.Equal(gems + 4, Gems);
		// Two days break the run of days: the reward starts again at day 1, so 200 + 100 = gold +
		// 300.
		DaysPass(2, "KEY_DS_Sign");
		Click("CGameOverWindow/BTN_7");
		Assert.Equal(gold + 300, Gold);
	}

	// Not signed in, the settings and the friends list show the binding reward still to get; the sign-in answer gives it once.
	[Fact]
	public void ABindShowsTheRewardToGetAndTheSignInGivesItOnce()
	{
		ToMenu();
		ToGameOver(400);
		Click("CGameOverWindow/BTN_2");
		CAddFriItem add = UnityEngine.Object.FindObjectOfType<CAddFriItem>();
		// The friends list shows the bind reward: 10 gems.
		Assert.Equal("x10", add.txt_share_2.text);
		Assert.Equal("baoshi", add.gem.spriteName);
		Click(Settings);
		var set = (CSettingWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_Setting);
		Assert.True(set.mWbNonLogin.activeSelf && !set.mWbLogined.activeSelf);
		Assert.Equal("x10", set.m_Rwdwb.m_Label.text);
		Assert.Equal("DJ_13", set.m_Rwdwb.m_Sprite.spriteName);

		Click("CSettingWindow/BTN_2");
		// The click only starts the sign-in; nothing is bound until the answer.
		Assert.Equal(0, SavedPlayer.times_binding);
		int gems = Gems;
		SocialAnswers("loginDone", "SOCIALTYPE_WEIBO");
		Assert.Equal(gems + 10, Gems);
		Assert.Equal(1, SavedPlayer.times_share); // the sign-in shares at once
		Assert.Equal(Gems.ToString(), ((CTopRightWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_TopRight)).m_JxLabel.text);
		// A second sign-in answer counts the bind again but pays nothing more.
		SocialAnswers("loginDone", "SOCIALTYPE_WEIBO");
		Assert.Equal(gems + 10, Gems);
		Assert.Equal(2, SavedPlayer.times_binding);
	}
}
