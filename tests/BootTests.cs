using Xunit;

public class BootTests
{
	[Fact]
	public void ANewPlayerBootsToTheGenderChoiceAndTheSaveIsReadBack()
	{
		string data = GameBoot.Boot();
		Assert.True(GameBoot.IsOpen(ENUMWINDOWID.Win_GuideEntry));
		Assert.NotNull(Service.instance.su_player);
		int gold = Service.instance.serviceArchive.getPayer().gold;
		GameBoot.Boot(data);
		Assert.Equal(gold, Service.instance.serviceArchive.getPayer().gold);
	}
}
