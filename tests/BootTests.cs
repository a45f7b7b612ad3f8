/*
 * Boot tests drive the whole game through GameBoot. Boot() starts from an empty save and returns
 * the save text, and Boot(data) starts again from that text. The tests then check which windows
 * are open, what the top bar shows and what the player record holds. Clicks go by scene path
 * through GameBoot.Run.
 */
using Xunit;

public class BootTests
{
	[Fact]
	public void ANewPlayerBootsToTheGenderChoiceAndTheSaveIsReadBack()
	{
		// The returned save text is passed to the second Boot below to simulate a restart.
		string data = GameBoot.Boot();
		Assert.True(GameBoot.IsOpen(ENUMWINDOWID.Win_GuideEntry));
		Assert.NotNull(Service.instance.su_player);
		int gold = Service.instance.serviceArchive.getPayer().gold;
		// Restarting from the saved text must restore the same gold, which shows that the save was
		// written and read back rather than reset.
		GameBoot.Boot(data);
		Assert.Equal(gold, Service.instance.serviceArchive.getPayer().gold);
	}

	// Past the new-player entry (gender chosen, the novice run skipped) the next start reads the save back and opens the main menu.
	[Fact]
	public void AReturningPlayerBootsToTheMainMenuWithGoldAndGemsInTheTopBar()
	{
		string data = GameBoot.Boot();
		GameBoot.Run("click UI Root/Camera/CGuideEntry/BTN_1");
		GameBoot.Run("click UI Root/Camera/CGuideSkipWindow/BTN_1");
		// Skipping the novice run still counts as one completed track, and this count is what
		// moves the next start past the new-player entry.
		Assert.Equal(1, Service.instance.su_player.getCompleteTrackTimes());

		GameBoot.Boot(data);
		Vo_PlayerInfo player = Service.instance.p_getPlayerInfo().voPlayerInfo;
		Assert.False(player.novice());
		Assert.True(player.man);
		Assert.Equal(EnumGameState.BeforeStart, CGame.instance.state.state);
		Assert.False(GameBoot.IsOpen(ENUMWINDOWID.Win_GuideEntry));
		Assert.True(GameBoot.IsOpen(ENUMWINDOWID.Win_BeforeStart) && GameBoot.IsOpen(ENUMWINDOWID.Win_TopLeft) && GameBoot.IsOpen(ENUMWINDOWID.Win_TopRight));
		Assert.False(CLoadingWindow.Instance.gameObject.activeSelf);
		Assert.NotNull(PlayerModifier.Instance.CurModel.GetComponent<PlayerAnimation>().curAnimations.run); // the role model's animations were set up
		CTopRightWindow top = (CTopRightWindow)CWindowManager.GetWindow(ENUMWINDOWID.Win_TopRight);
		Assert.Equal(player.gold.ToString(), top.m_GoldLabel.text);
		Assert.Equal(((Vo_EntyItem)player.ownItemsH["DJ_13"]).count.ToString(), top.m_JxLabel.text);
	}
}
