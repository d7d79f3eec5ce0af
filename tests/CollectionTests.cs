using Xunit;

public class CollectionTests
{
	[Fact]
	public void AchievementClearsWhenItsCounterReachesItsTarget()
	{
		string save = GameRun.Start();
		UIAchivement list = UIManager.Instance.UIAchivement;
		list.Open();
		Assert.Equal("0/4", GameRun.Label("UIAchivement/TopRight/LbProgress"));
		for (int i = 0; i < 9; ++i)
		{
			GameRun.Kill();
			GameRun.Frames(1);
		}
		Assert.False(GameRun.User.IsAchivementClear(1));
		Assert.Equal(90f, AchivementManager.Instance.GetProgress(1), 3);
		GameRun.Kill();
		Assert.True(GameRun.User.IsAchivementClear(1));
		Assert.Equal(110f, PassiveManager.Instance.CalculateIncreaseFactor(PassiveType.kIncreaseAllHeroDamage), 3);
		Assert.Equal("1/4", GameRun.Label("UIAchivement/TopRight/LbProgress"));
		Assert.False(GameRun.Shown("UIAchivement/Top/Scroll View/Grid/ItemAchivement/Locked"));

		GameRun.Find<UIItemAchivement>("UIManager/UIAchivement/Top/Scroll View/Grid/ItemAchivement").OnClickBt();
		Assert.Equal("Complete", GameRun.Label("UIAchivementSpecify/LbProgress"));
		Assert.Equal("Defeat 10 monsters", GameRun.Label("UIAchivementSpecify/LbDesc"));
		UIManager.Instance.UIAchivementSpecify.Close();
		UIManager.Instance.UIAchivementSpecify.Open(2);
		Assert.Equal("Progress : 30 (30%)", GameRun.Label("UIAchivementSpecify/LbProgress"));
		for (int star = 1; star <= 10; ++star)
		{
			Assert.Equal(star == 2, GameRun.Shown("UIAchivementSpecify/Icon/PanelStar/Star" + star));
		}
		while (GameRun.User.GetAchivementValue(AchivementType.kCumulativeTap) < 99)
		{
			GameRun.Dungeon.OnClickMonster();
			GameRun.Frames(1);
		}
		GameRun.Dungeon.OnClickMonster();
		Assert.True(GameRun.User.IsAchivementClear(2));
		Assert.Equal("11 Tap", GameRun.Label("UIHero/Right/LbTap"));

		GameRun.User.SaveProperty(true);
		GameRun.Start(save);
		Assert.Equal(110f, PassiveManager.Instance.CalculateIncreaseFactor(PassiveType.kIncreaseAllHeroDamage), 3);
	}

	[Fact]
	public void CreatureEntersTheDictionaryOnceWithItsPortrait()
	{
		GameRun.Start();
		Assert.True(GameRun.User.IsCreatureDictionaryExists(1001));
		Assert.Equal("Sprites/Creatures/Portrait/caterpillar", GameRun.Find<UI2DSprite>("UIManager/UISpritePopUp/Sprite").sprite2D.name);
		UIManager.Instance.UISpritePopUp.OnClickBtDo();

		CreatureDictionaryManager.Instance.NotifyCreatureDiscover(1001);
		Assert.False(GameRun.Shown("UISpritePopUp"));
	}

	[Fact]
	public void DictionaryListsEveryEntryAndOpensSeenOnes()
	{
		GameRun.Start();
		UIManager.Instance.UICreatureDictionary.Open();
		string grid = "UIManager/UICreatureDictionary/Top/Scroll View/Grid/";
		Assert.Equal(21, GameRun.Find<UnityEngine.Transform>(grid.TrimEnd('/')).childCount);
		Assert.Equal("Sprites/UI/card01", GameRun.Find<UI2DSprite>(grid + "ItemCreatureDictionary1002").sprite2D.name);
		GameRun.Find<UIItemCreatureDictionary>(grid + "ItemCreatureDictionary1002").OnClickBt();
		Assert.False(GameRun.Shown("UICreatureDictionarySpecify"));

		CreatureDictionaryManager.Instance.NotifyCreatureDiscover(1002);
		Assert.Equal("Sprites/UI/card00", GameRun.Find<UI2DSprite>(grid + "ItemCreatureDictionary1002").sprite2D.name);
		GameRun.Find<UIItemCreatureDictionary>(grid + "ItemCreatureDictionary1002").OnClickBt();
		Assert.Equal("Slime", GameRun.Label("UICreatureDictionarySpecify/LbName"));
	}

	[Fact]
	public void StatusShowsTheCountersAndDreamLevel()
	{
		GameRun.Start();
		GameRun.Kill();
		UIManager.Instance.MainMenu.OnClickBtStatus();
		Assert.Equal("Monsters defeated : 1", GameRun.Label("UIStatus/LbCumulativeDefeatMonster"));
		Assert.Equal("Taps : 3", GameRun.Label("UIStatus/LbCumulativeTap"));
		Assert.Equal("Most taps in a second : 3", GameRun.Label("UIStatus/LbMaxTapInSecond"));
		Assert.Equal("Dream level : 0", GameRun.Label("UIStatus/LbDreamLevel"));
	}
}
