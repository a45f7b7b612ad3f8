using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameBoot;

// Leaderboards, score submission, chat and lucky draw through the game's windows and loaders, against the server stand-in.
public class OnlineTests
{
	// A fresh player at the main menu (gender chosen, tutorial skipped, named Ann), the server stand-in emptied.
	static CFriendsTopListWindow ToMenu()
	{
		GameBoot.Boot();
		int port = int.Parse(GameServer.Address.Split(':')[1]);
		GameServer.Stop();
		GameServer.Start(port);
		// Waits of 0 and 3 keep these two clicks short; the guide reward window is skipped, and
		// the name is set directly below.
		Click("CGuideEntry/BTN_1", 0);
		Click("CGuideSkipWindow/BTN_1", 3);
		Service.instance.p_setName("Ann");
		return (CFriendsTopListWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_FriendTopList);
	}

	// Another player's score (and avatar URL) on a stage, sent through the game's loader from where that player stands.
	static void Rival(string id, string name, bool male, double score, string stage = "0")
	{
		var top = new Vo_Top<Vo_TopData> { playerId = id, playerName = name, male = male.ToString(), score = score, topID = stage,
			icon = "http://" + GameServer.Address + "/icons/" + id + ".png" };
		Vo_Top<Vo_TopData>.setData(top, new Vo_TopData { playerId = id, playerName = name, currRoleId = "R_1" });
		// Both callbacks are null; the following one-second wait is what lets the submission
		// finish.
		Top_Loader<Vo_TopData>.instance.submit(top, new Vo_Location(116.4, 39.9), null, null);
		GameBoot.Run("wait 1");
	}

	// A run of the player on the chosen stage that ends with this score (the run's own play is RunTests').
	static void Run(float score)
	{
		Click("CFriendsTopListWindow/BTN_1", 0);
		// No actual play happens: PlayStart, then a score written into su_temData, then PlayOver,
		// which sends that score as the run's result.
		CGame.instance.ChangeGameState(EnumGameState.PlayStart, null);
		Service.instance.su_temData.setScore(score);
		CGame.instance.ChangeGameState(EnumGameState.PlayOver, null);
		GameBoot.Run("wait 2");
	}

	static void Say(string id, string name, string text)
	{
		((Talk_Loader_Impl)Talk_Loader<Vo_TalkData>.instance).send_Talk_all(null, null, new Vo_Chat_FromClient { playerId = id, playerName = name, content = text, chatSize = 10 });
		GameBoot.Run("wait 1");
	}

	static void Type(string path, string text = "") => GameBoot.Run("type " + Cam + path + " " + text);
	/// <summary>
	/// The tab buttons sit inside the first cloned stage grid; the wait of 2 lets the new list
	/// arrive.
	/// </summary>
	static void Tab(string name) => Click("CFriendsTopListWindow/StageView/Stages/StageGrid(Clone)#0/" + name, 2);
	static void ToBoard() { CGame.instance.ChangeGameState(EnumGameState.ReturnBeforeStart, null); GameBoot.Run("wait 3"); }

	/// <summary>
	/// m_ListData also holds objects without a CFriendsTopItem or without data; only the filled
	/// rows are kept.
	/// </summary>
	static List<CFriendsTopItem> Rows(CFriendsTopListWindow w) =>
		w.m_ListData.Select(t => t.GetComponent<CFriendsTopItem>()).Where(r => r != null && r.m_itemData != null).ToList();

	/// <summary>
	/// Unlike GameBoot.Count, this throws if the player has no DJ_13 entry.
	/// </summary>
	static int Gems() => Service.instance.p_getPlayerBasic().voPlayerInfo.getOwnItem("DJ_13").count;

	[Fact]
	public void TheBoardHoldsEachPlayerOnceWithTheBestRunAndTheCelebrateWindowShowsThePlacePassed()
	{
		ToMenu();
		Rival("p1", "Bo", true, 900); Rival("p2", "Cy", false, 800); Rival("p3", "Di", false, 700); Rival("p4", "Ed", true, 200);
		// Rivals hold 900, 800, 700 and 200. The second run of 300 beats the 200, giving myIndex 4
		// of totleIndex 5, with Ann counted once.
		Run(100);
		Run(300);
		Vo_RR_Submited<Vo_TopData> rr = CGame.instance.m_PlayingParams.mp_VoSubmited;
		Assert.Equal((4, 5), (rr.myIndex, rr.totleIndex));
		Assert.True(GameBoot.IsOpen(ENUMWINDOWID.Win_Celebrate));
		var cw = (CCelebrateWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_Celebrate);
		Assert.True(cw.m_RankingUpObj.activeSelf);
		Assert.Equal("第4名", cw.me.m_txt_Rank.text);
		// her shows 200, Ed's score, the place the 300 passed.
		Assert.Equal("200", cw.her.m_txt_Score.text);
		// A lower third run must not replace the best: the board below still shows 300 once.
		Run(150);

		ToBoard();
		var w = (CFriendsTopListWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_FriendTopList);
		Assert.Equal(new[] { "900", "800", "700", "300", "200" }, Rows(w).Select(r => r.m_txt_Score.text));
		Assert.Equal(new[] { "Bo", "Cy", "Di", "Ann", "Ed" }, Rows(w).Select(r => r.m_txt_Name.text));
		Assert.Equal("4", Rows(w)[3].m_txt_Rank.text);
	}

	[Fact]
	public void TheBoardsTabsCountsAndLatestChatLineComeFromTheServer()
	{
		CFriendsTopListWindow w = ToMenu();
		Rival("p1", "Bo", true, 900); Rival("p2", "Cy", false, 800);
		Say("p1", "Bo", "first"); Say("p2", "Cy", "second");
		Run(500);
		ToBoard();
		GameBoot.Run("drag " + Cam + "CFriendsTopListWindow/StageView 10 0"); // too short to turn the stage: the board settles back on it
		Tab("Btn_Friends");
		// The Friends tab lists only the player, and the Location tab only Cy.
		Assert.Equal(new[] { "Ann" }, Rows(w).Select(r => r.m_txt_Name.text));
		Tab("Btn_Location");
		Assert.Equal(new[] { "Cy" }, Rows(w).Select(r => r.m_txt_Name.text));
		GameBoot.Run("wait 6");
		Assert.Equal("3人在线", CStageItem.onLineStr);
		Assert.Equal(0, CFriendsTopListWindow.s_FriendCount);
		// The line shown is the later of the two Say calls.
		Assert.Equal("second", w.m_l_msg.text);
	}

	[Fact]
	public void AfterARunTheBoxWindowNamesLuckyOtherPlayers()
	{
		ToMenu();
		Rival("p1", "Bo", true, 900);
		Run(100);
		Assert.True(GameBoot.IsOpen(ENUMWINDOWID.Win_Everyday));
		var ew = (EverydayWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_Everyday);
		Assert.True(ew.m_GoodLuckLabel.text.Contains("Bo") && !ew.m_GoodLuckLabel.text.Contains("Ann"));
	}

	[Fact]
	public void ASwipeTurnsTheBoardToTheNextStage()
	{
		CFriendsTopListWindow w = ToMenu();
		Rival("p1", "Bo", true, 900, "1");
		Vector2 from = new Vector2(600, 300);
		Input.FeedTouch(TouchPhase.Began, from);
		// Twelve moves of 25 pixels each carry the finger 300 pixels left of where it began.
		for (int i = 1; i <= 12; i++) Input.FeedTouch(TouchPhase.Moved, from - new Vector2(25 * i, 0)); // a finger drawn left for 0.4 s
		Input.FeedTouch(TouchPhase.Ended, from - new Vector2(300, 0));
		GameBoot.Run("wait 3");
		Assert.Equal("1", w.m_CurrStage.stage.stageId);
		Assert.Equal(new[] { "Bo" }, Rows(w).Select(r => r.m_txt_Name.text));
	}

	[Fact]
	public void InARunThePkRivalIsTheNextScoreAboveAndOnePassedIsSurpassed()
	{
		ToMenu();
		// Bo's 5000 sits above the new run and Cy's 60 below it, so from the start Cy is in the
		// surpass list and Bo is the pk rival.
		Rival("p1", "Bo", true, 5000); Rival("p2", "Cy", false, 60);
		Click("CFriendsTopListWindow/BTN_1", 0);
		Click("CPlayerInfoMainWindow/BTN_1", 8);
		Assert.Equal(new[] { "Cy" }, CGame.instance.m_PlayingParams.GetSurpassList().Select(t => t.playerName));
		Assert.Equal("Bo", CPlayingWindow.aimPker.playerName);
		Assert.Equal("第1名", ((CPlayingWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_Running)).txt_otherNo.text);
	}

	[Fact]
	public void AChatMessageSentIsInTheListOnReloadAndAnEmptyOneIsRefusedFreeOfCharge()
	{
		ToMenu();
		Click("CFriendsTopListWindow/m_t_Btn_talk");
		Assert.True(GameBoot.IsOpen(ENUMWINDOWID.Win_Talking));
		int gems = Gems();
		// An empty input must cost nothing; the non-empty send after it takes exactly one gem.
		Type("CTalkingWindow/talkInput");
		Click("CTalkingWindow/m_FaYanBtn");
		Assert.Equal(gems, Gems());
		Type("CTalkingWindow/talkInput", "hello all");
		Click("CTalkingWindow/m_FaYanBtn");
		Assert.Equal(gems - 1, Gems());
		Assert.Equal("9秒", ((CTalkingWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_Talking)).m_countDownTime.text); // the cool-down

		Click("CTalkingWindow/m_ReturnBtn");
		Assert.False(GameBoot.IsOpen(ENUMWINDOWID.Win_Talking));
		// Reopening reloads the list, which must hold only the one message sent.
		Click("CFriendsTopListWindow/m_t_Btn_talk");
		var talk = CWindowManager.GetWindow(ENUMWINDOWID.Win_Talking);
		Assert.Equal(new[] { "hello all" }, talk.GetComponentsInChildren<CTalking_All>().Select(i => i.m_content.text));
	}

	[Fact]
	public void ARowOpensThePlayersScoresAndItsMessageButtonThePrivateChat()
	{
		CFriendsTopListWindow w = ToMenu();
		Rival("p1", "Bo", true, 900);
		Tab("Btn_Friends"); Tab("Btn_AllTop");
		// PathOf returns the full path from the root; the Cam prefix is cut off because Click adds
		// it again.
		Click(View.PathOf(Rows(w)[0].transform).Substring(Cam.Length));
		var show = (CTopScoreShowWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_TopScoreShowWindow);
		Assert.Equal("Bo", show.m_PlayerName.text);
		// The avatar fetched from the icon URL given in Rival is cached under the player id in
		// persistentDataPath.
		Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, System.IO.File.ReadAllBytes(Application.persistentDataPath + "/p1.png").Take(4)); // the avatar, cached
		Assert.Equal("1", show.m_RankingGlobal.text);
		Click("CTopScoreShowWindow/m_LiuYanBtn", 0);
		Type("CPrivateTalkWindow/talkInput", "hi Bo");
		Click("CPrivateTalkWindow/BTN_4");
		List<Vo_Chat_MessageBoard_Info> boards = null;
		((Talk_Loader_Impl)Talk_Loader<Vo_TalkData>.instance).load_Talk_one(d => boards = d, null, new Vo_Chat_Message_FromClient { playerId = "p1" });
		GameBoot.Run("wait 1");
		Assert.Equal(("hi Bo", 1), (Assert.Single(boards).lastMess, boards[0].unread));
		Click("CPrivateTalkWindow/BTN_1"); // back to the scores it came from
		Assert.True(!GameBoot.IsOpen(ENUMWINDOWID.win_PrivateTalking) && GameBoot.IsOpen(ENUMWINDOWID.Win_TopScoreShowWindow));
	}

	[Fact]
	public void TheLuckyDrawTakesAWellFormedPhoneNumberAndRefusesAShortOne()
	{
		ToMenu();
		// Opened directly with EnableWindow rather than through a box prize.
		var win = (CGoodLuckWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_GoodLuck, null); // as a box prize RMB_ opens it
		GameBoot.Run("wait 1");
		Assert.False(win.m_WrongAlert.gameObject.activeSelf);
		// A six-digit number only shows m_WrongAlert and leaves the window open; the eleven-digit
		// number closes the window and opens the error alert.
		Type("CGoodLuckWindow/m_PhoneNum", "138123");
		Click("CGoodLuckWindow/m_SubmitBtn");
		Assert.True(win.m_WrongAlert.gameObject.activeSelf);
		Assert.False(GameBoot.IsOpen(ENUMWINDOWID.Win_ErrorAlert));
		Type("CGoodLuckWindow/m_PhoneNum", "13812345678");
		Click("CGoodLuckWindow/m_SubmitBtn");
		Assert.True(GameBoot.IsOpen(ENUMWINDOWID.Win_ErrorAlert) && !GameBoot.IsOpen(ENUMWINDOWID.Win_GoodLuck));
	}
}
