using System.Threading;
using PelbeLor;
using PelbeLor.Library.Data;
using PelbeLor.Library.Unity;
using UnityEngine;
using Xunit;

public class DungeonTests
{
	[Fact]
	public void KilledMonsterPaysAndTheNextComesAfterItsDeathClip()
	{
		GameRun.Start();
		GameRun.Kill();
		Assert.Equal((BigInteger)2, GameRun.User.Gold);
		Assert.Equal((BigInteger)2, GameRun.User.GetAchivementValue(AchivementType.kCumulativeGold));
		Assert.Equal("1 / 5", GameRun.Label("UIDungeonStatus/LbProgress"));
		Assert.Equal("Caterpillar", GameRun.Label("UIMonsterStatus/LbName"));
		GameRun.Dungeon.OnClickMonster();
		Assert.Equal("0 HP", GameRun.Label("UIMonsterStatus/LbHp"));

		GameRun.Frames(1);
		Assert.Equal("Slime", GameRun.Label("UIMonsterStatus/LbName"));
		Assert.Equal("30 HP", GameRun.Label("UIMonsterStatus/LbHp"));
		Assert.Equal(1, GameRun.Dungeon.transform.childCount);
		Assert.True(GameRun.User.IsCreatureDictionaryExists(1002));
	}

	[Fact]
	public void FirstClearOpensTheNextStage()
	{
		GameRun.Start();
		for (int i = 0; i < 5; ++i)
		{
			GameRun.Kill();
			GameRun.Frames(1);
		}
		Assert.Equal(2, GameRun.User.Stage);
		Assert.Equal("Clear!", GameRun.Label("UIDungeonStatus/LbProgress"));
		Assert.True(GameRun.Find<UIButton>("UIManager/UIStage/Right/BtRight").isEnabled);
		Assert.Equal((BigInteger)1, GameRun.User.GetAchivementValue(AchivementType.kCumulativeStageClear));
	}

	[Fact]
	public void StageButtonsMoveBetweenOpenStages()
	{
		GameRun.Start();
		GameRun.OpenStages(3);
		UIStage stage = UIManager.Instance.Stage;
		stage.OnClickBtRight();
		Assert.Equal(2, GameRun.User.CurrentStage);
		stage.OnClickBtLeft();
		Assert.Equal(1, GameRun.User.CurrentStage);
		Assert.False(GameRun.Find<UIButton>("UIManager/UIStage/Left/BtLeft").isEnabled);
		GameRun.Find<UIStageButton>("UIManager/UIStage/Stage6").OnClickStage();
		Assert.Equal(3, GameRun.User.CurrentStage);
		Assert.Equal("Bat", GameRun.Label("UIMonsterStatus/LbName"));
		Assert.False(GameRun.Find<Transform>("UIManager/UIStage/Stage5").gameObject.activeSelf);
	}

	[Fact]
	public void BossNotKilledInTimeSendsPlayBackAStage()
	{
		GameRun.Start();
		GameRun.OpenStages(5);
		DungeonManager.Instance.ChangeStage(5);
		GameRun.Frames(30);
		Assert.Equal("29.00s", GameRun.Label("UIDungeonStatus/LbTimer"));
		Assert.Equal(string.Empty, GameRun.Label("UIDungeonStatus/LbProgress"));
		GameRun.Frames(871);
		Assert.Equal(4, GameRun.User.CurrentStage);
		Assert.False(GameRun.Shown("UIDungeonStatus/LbTimer"));
	}

	[Fact]
	public void BossKillPlaysItsEpisodeThenMovesOnWithTheShare()
	{
		GameRun.Start();
		GameRun.OpenStages(5);
		DungeonManager.Instance.ChangeStage(5);
		GameRun.Kill();
		Assert.Equal((BigInteger)1, GameRun.User.GetAchivementValue(AchivementType.kCumulativeDefeatBoss));
		Assert.True(GameRun.Shown("UIEpisode"));
		GameRun.Frames(1);
		string hp = GameRun.Label("UIMonsterStatus/LbHp");
		GameRun.Dungeon.OnClickMonster();
		Assert.Equal(hp, GameRun.Label("UIMonsterStatus/LbHp"));

		GameRun.Frames(3);
		Assert.Equal("T", GameRun.Label("UIEpisode/LbDialog"));
		Thread.Sleep(600);
		UIEpisode episode = UIManager.Instance.UIEpisode;
		episode.OnClickBtContinue();
		Assert.Equal("The dream grows deeper here.", GameRun.Label("UIEpisode/LbDialog"));
		for (int i = 0; i < 5; ++i)
		{
			episode.OnClickBtContinue();
		}
		Assert.Equal("King Slime", GameRun.Label("UIEpisode/LbName"));
		Assert.True(GameRun.Shown("UIEpisode/PortraitRight"));
		episode.OnClickBtContinue();
		Assert.False(GameRun.Shown("UIEpisode"));
		Assert.True(GameRun.User.IsEpisodeClear(5));
		Assert.Equal(6, GameRun.User.CurrentStage);
		Assert.True(GameRun.Shown("UIShare"));
		Assert.Equal("King Slime defeated!", GameRun.Label("UIShare/LbTitle"));
		Assert.Equal("Tap Level up to make your hero stronger.", GameRun.Label("Message/LbMessage"));
		GameRun.Frames(2);
		Assert.Equal(0, CountMessages());
	}

	[Fact]
	public void SharePaysTheBossRewardOnceAndCloseCancels()
	{
		GameRun.Start();
		UIShare share = UIManager.Instance.UIShare;
		share.Open(5);
		share.OnClickBtTwitter();
		Assert.Equal((BigInteger)40, GameRun.User.Gold);
		Assert.False(share.IsActive());
		Assert.Single(TMonoSingleton<ShareManager>.Instance.posts);
		share.Open(5);
		share.OnClickBtClose();
		Assert.Equal((BigInteger)40, GameRun.User.Gold);
		Assert.Equal(1, TMonoSingleton<ShareManager>.Instance.cancels);
	}

	[Fact]
	public void TutorialShowsOnce()
	{
		GameRun.Start();
		TutorialManager.Instance.DoTutorial(TutorialType.kHeroLevelUp);
		TutorialManager.Instance.DoTutorial(TutorialType.kHeroLevelUp);
		Assert.Equal(1, CountMessages());
	}

	[Fact]
	public void DpsDealsNothingWhileStopped()
	{
		GameRun.Start();
		GameRun.User.AddHero(2, true);
		DungeonManager.Instance.Stop();
		GameRun.Frames(31);
		Assert.Equal("30 HP", GameRun.Label("UIMonsterStatus/LbHp"));
		DungeonManager.Instance.Resume();
		GameRun.Frames(31);
		Assert.Equal("25 HP", GameRun.Label("UIMonsterStatus/LbHp"));
	}

	[Fact]
	public void UnknownOrClearedEpisodeIsNotShown()
	{
		GameRun.Start();
		Assert.False(EpisodeManager.Instance.ShowEpisode(1));
		GameRun.User.AddClearEpisode(5);
		Assert.False(EpisodeManager.Instance.ShowEpisode(5));
		Assert.False(GameRun.Shown("UIEpisode"));
	}

	static int CountMessages()
	{
		Transform ui = GameObject.Find("UIManager").transform;
		int count = 0;
		for (int i = 0; i < ui.childCount; ++i)
		{
			if (ui.GetChild(i).name == "Message") ++count;
		}
		return count;
	}
}
