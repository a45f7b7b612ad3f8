using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static GameBoot;

// Store, payment, VIP, roles, vehicles, start-game props, driven from the main menu as a player does.
public class StoreTests
{
	/// <summary>
	/// A row of the current store tab, by its index among the grid's clones.
	/// </summary>
	static string Row(int i) => "CStoreItemWindow/m_Grid/m_ItemPrefab(Clone)#" + i + "/btn";

	[Fact]
	public void AGoldPackBoughtWithGemsChangesTheGoodsAndTheTopBarAndIsReadBack()
	{
		// The menu player holds 2000 gold and 50 gems.
		string data = Menu();
		Click("CBeforeStartWindow/BTN_2"); // store, gold tab: P_1 1000 gold for 10 gems
		Click(Row(0));
		// 2000 + 1000 gold, 50 - 10 gems.
		Assert.Equal((3000, 40), (PlayerInfo.gold, Gems));
		Assert.Equal("3000", Win<CTopRightWindow>(ENUMWINDOWID.Win_TopRight).m_GoldLabel.text);
		// Reloading from the saved data reads the same goods back.
		Menu(data);
		Assert.Equal((3000, 40), (PlayerInfo.gold, Gems));
	}

	[Fact]
	public void TooFewGemsOpenThePromptThatLeadsToTheGemTabAndChargeNothing()
	{
		Menu();
		Click("CBeforeStartWindow/BTN_2");
		Click(Row(1)); // P_2: all 50 gems
		Click(Row(0)); // P_1: 10 more
		// P_2 turned the 50 gems into 6000 gold (2000 + 6000); P_1 found no gems and changed
		// nothing.
		Assert.Equal((8000, 0), (PlayerInfo.gold, Gems));
		Assert.True(GameBoot.IsOpen(ENUMWINDOWID.Win_ErrorAlert));
		Click("CErrorAlertWindow/YES");
		// YES switches to the second tab, the gems tab.
		Assert.True(Win<CStoreMainWindow>(ENUMWINDOWID.Win_Store).m_ChkBtns[1].value);
		Assert.Equal("Diamond Bag", GameObject.Find(Cam + "CStoreItemWindow/m_Grid").transform.GetChild(1).Find("text_desc").GetComponent<UILabel>().text);
	}

	[Fact]
	public void ACashPurchaseAnswersUnpaidAndOnlyAPaySuccessDeliversGemsWithTheFirstPayBonus()
	{
		string data = Menu();
		var answers = new List<bool>();
		// The static hook is cleared in finally, so it does not outlive this test.
		Payer_OSCB_Impl.sOnPayCompleted = answers.Add;
		try
		{
			Click("CBeforeStartWindow/BTN_2");
			Click("CStoreMainWindow/BTN_2");
			Click(Row(1)); // P_3, 6 cash → startPay; the phone answers onPayFail
			Click(Row(3)); // P_8 → dianJinConsume; unpaid too
			// Both cash buys answer unpaid at once and change nothing.
			Assert.Equal(new[] { false, false }, answers);
			Assert.Equal((2000, 50, 0), (PlayerInfo.gold, Gems, PlayerInfo.times_pay));
			GameObject.Find("Payer_OSCB_Impl").SendMessage("onPaySuccess", "{\"waresIndex\":3}");
			Assert.Equal((170, 1), (Gems, PlayerInfo.times_pay)); // 50 + 60 bought + 60 first-pay bonus
			GameObject.Find("Payer_OSCB_Impl").SendMessage("onConsume", "8"); // the phone names the product it consumed: P_8, 10 gems
			Assert.Equal((180, 2), (Gems, PlayerInfo.times_pay));
			// The two success answers each append true.
			Assert.Equal(new[] { false, false, true, true }, answers);
		}
		finally { Payer_OSCB_Impl.sOnPayCompleted = null; }
		// The paid gems and pay count were saved.
		Menu(data);
		Assert.Equal((180, 2), (Gems, PlayerInfo.times_pay));
	}

	[Fact]
	public void VIPIsBoughtWithGemsAndItsRewardClaimedOnceADayUntilItExpires()
	{
		string data = Menu();
		Click("CTopRightWindow/BTN_4"); // not bought: the reward button leads to the store
		Click("CVIPRewardWindow/m_RewardBtn");
		Assert.True(GameBoot.IsOpen(ENUMWINDOWID.Win_Store));
		Assert.Equal((2000, 50), (PlayerInfo.gold, Gems));
		// Without VIP there is nothing to claim.
		Assert.False(Control_VIP.canReward());
		// Back to the saved 2000 gold and 50 gems.
		Menu(data);
		Click("CFriendsTopListWindow/BTN_3");
		Click("CTeQuanWindow/BTN_4"); // P_15: 20 gems
		Assert.Equal(30, Gems);
		Assert.True(Control_VIP.canReward());
		string expiry = PlayerPrefs.GetString("KEY_VIP_DateTimeR");
		// The VIP lasts 30 days from the purchase.
		Assert.InRange((System.DateTime.Parse(expiry) - TimeGeter.getNow()).TotalDays, 29.9, 30);
		Menu(data);
		Click("CTopRightWindow/BTN_4");
		var reward = Win<CVIPRewardWindow>(ENUMWINDOWID.Win_VIPReward);
		Assert.Equal(("已购买VIP，领取今日奖励吧", "领取"), (reward.content.text, reward.m_RewardBtn.m_Label.text)); // words, not Viprwd_ keys
		GameObject dot = Win<CTopRightWindow>(ENUMWINDOWID.Win_TopRight).vipBtn.m_Btn.m_Sprite.gameObject;
		Assert.True(dot.activeSelf);
		Click("CVIPRewardWindow/m_RewardBtn");
		// The claim adds 500 gold and 5 gems (2000 + 500, 30 + 5), and the dot goes.
		Assert.Equal((2500, 35, false), (PlayerInfo.gold, Gems, dot.activeSelf));
		Assert.False(Control_VIP.canReward()); // claimed today
		// A second claim the same day is refused with exception_35.
		Assert.Equal("exception_35", Service.instance.vip_try2getReward().error[0]);
		Menu(data);
		// The claim and the expiry survive a reload.
		Assert.Equal((2500, 35, false, expiry), (PlayerInfo.gold, Gems, Control_VIP.canReward(), PlayerPrefs.GetString("KEY_VIP_DateTimeR")));
	}

	// BTN_5 of the VIP window shows the perks view in place of its main panel; BTN_6 brings the panel back.
	[Fact]
	public void TheVIPPerksViewReplacesTheMainPanelUntilItIsClosed()
	{
		Menu();
		Click("CFriendsTopListWindow/BTN_3");
		var w = Win<CTeQuanWindow>(ENUMWINDOWID.Win_TeQuan);
		Click("CTeQuanWindow/main/BTN_5");
		Assert.True(w.m_Btns[5].gameObject.activeInHierarchy && !w.m_Btns[4].gameObject.activeInHierarchy);
		Assert.Equal("500", w.m_rewardBtns[0].m_Label.text);
		Click("CTeQuanWindow/BTN_6");
		Assert.True(GameBoot.IsOpen(ENUMWINDOWID.Win_TeQuan) && w.m_Btns[4].gameObject.activeInHierarchy && !w.m_Btns[5].gameObject.activeSelf);
	}

	[Fact]
	public void ARoleIsLevelledUpBoughtAndEquippedByCentringItAndIsReadBack()
	{
		string data = Menu();
		Click("CBeforeStartWindow/BTN_1");
		// 2000 - 200 = 1800 gold.
		Click("CRoleInfoWindow/m_LevelUpBtn"); // R_1 to level 2: 200 gold
		GameBoot.Run("drag " + Cam + "CRoleInfoWindow/m_DragPanel -200 0"); // centre the next role, R_2
		Assert.Equal("R_1", PlayerInfo.currRoleId); // not owned: not equipped
		Click("CRoleInfoWindow/m_BuyBtn"); // 500 gold
		// 1800 - 500 = 1300 gold; buying also equips.
		Assert.Equal((1300, "R_2"), (PlayerInfo.gold, PlayerInfo.currRoleId));
		GameBoot.Run("drag " + Cam + "CRoleInfoWindow/m_DragPanel -200 0"); // R_8: 30 gems, not bought
		// Centring the role not owned leaves R_2 equipped.
		Assert.Equal("R_2", PlayerInfo.currRoleId);
		var locked = new Dictionary<string, bool>(); // each role's "not unlocked" sprite
		foreach (CRoleItem item in GameObject.Find(Cam + "CRoleInfoWindow/m_DragPanel/m_UIGrid").GetComponentsInChildren<CRoleItem>()) locked[item.vo.roleId] = item.m_UnSelectSprite.gameObject.activeSelf;
		Assert.Equal((false, false, true), (locked["R_1"], locked["R_2"], locked["R_8"]));
		Click("CRoleBottomWindow/m_ReturnBtn");
		Menu(data);
		Assert.Equal((1300, "R_2", 2), (PlayerInfo.gold, PlayerInfo.currRoleId, ((Vo_EntyRole)PlayerInfo.ownRolesH["R_1"]).level));
	}

	[Fact]
	public void AVehicleIsBoughtEquippedAndLevelledUpAndTooFewGemsPrompt()
	{
		string data = Menu();
		Click("CBeforeStartWindow/BTN_1");
		Click("CRoleBottomWindow/TAB_1");
		GameBoot.Run("drag " + Cam + "CarrierWindow/mDrag -200 0"); // ZJ_4: 1500 gold
		Click("CarrierWindow/BTN_1");
		Click("CarrierWindow/BTN_5"); // to level 2: 200 gold
		var v = (Vo_EntyVehicles)PlayerInfo.ownVehiclesH["ZJ_4"];
		// 2000 - 1500 - 200 = 300 gold; buying equips and unlocks.
		Assert.Equal((300, "ZJ_4", true, 2), (PlayerInfo.gold, PlayerInfo.currVehicleId, v.unlock, v.level));
		GameBoot.Run("drag " + Cam + "CarrierWindow/mDrag -600 0"); // ZJ_9: 80 gems
		Click("CarrierWindow/BTN_1");
		Assert.True(GameBoot.IsOpen(ENUMWINDOWID.Win_ErrorAlert));
		// 80 gems wanted, 50 held: nothing charged, and ZJ_9 stays locked.
		Assert.Equal((50, false), (Gems, ((Vo_EntyVehicles)PlayerInfo.ownVehiclesH["ZJ_9"]).unlock));
		Click("CRoleBottomWindow/m_ReturnBtn");
		Menu(data);
		Assert.Equal((300, "ZJ_4", 2), (PlayerInfo.gold, PlayerInfo.currVehicleId, ((Vo_EntyVehicles)PlayerInfo.ownVehiclesH["ZJ_4"]).level));
	}

	[Fact]
	public void StartPropsAreBoughtWithGoldAndTheRunStartsWithThem()
	{
		string data = GameBoot.Boot();
		Click("CGuideEntry/BTN_1"); // the tutorial run, skipped: the main menu of a player past the tutorial
		Click("CGuideSkipWindow/BTN_1");
		Click("CFriendsTopListWindow/BTN_1");
		Click("CPlayerInfoMainWindow/PROP_1"); // DJ_6 double jump: 200 gold
		// 2000 - 200 = 1800 gold.
		Assert.Equal((1800, 1), (PlayerInfo.gold, Count("DJ_6")));
		Click("CPlayerInfoMainWindow/PROP_0"); // the mystery prop DJ_21: 200 gold, a random prop or ride
		Vo_CallBackChange sgd = Service.instance.sgd_openSGD();
		Assert.NotEmpty(sgd.sgd_pumpedVID + sgd.sgd_pumpedIID);
		// A second 200 gold: 1600.
		Assert.Equal("1600", Win<CTopRightWindow>(ENUMWINDOWID.Win_TopRight).m_GoldLabel.text);
		int dj6 = Count("DJ_6"); // 1, or 2 when the mystery prop drew it
		Click("CPlayerInfoMainWindow/BTN_1"); // the stage's story, then the run
		GameBoot.Run("wait 4");
		Assert.True(GameBoot.IsOpen(ENUMWINDOWID.Win_Running));
		// The run carries DJ_6 as a start prop.
		Assert.True(Service.instance.sgd_containsKey("DJ_6"));
		Assert.Equal(dj6 - 1, Count("DJ_6")); // one used by the run
		GameBoot.Boot(data);
		// Gold spent before the run was saved.
		Assert.Equal(1600, PlayerInfo.gold);
	}
}
