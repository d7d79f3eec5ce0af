using Xunit;

public class StartTests
{
	[Fact]
	public void NewGameStartsAtStageOneWithHeroOne()
	{
		GameRun.Start();
		Assert.True(GameRun.User.IsHeroExists(1));
		Assert.Equal(1, GameRun.User.CurrentStage);
		Assert.Equal("Caterpillar", GameRun.Find<UILabel>("UIManager/UIMonsterStatus/LbName").text);
	}
}
