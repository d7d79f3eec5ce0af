using System;
using PelbeLor.Library.Data;
using UnityEngine;
using Xunit;

public class DreamTests
{
	static void EnterGiantStage()
	{
		GameRun.OpenStages(LogicConstants.kGiantStage);
		DungeonManager.Instance.ChangeStage(100);
		UIManager.Instance.Stage.OnClickBtRight();
	}

	public class ClipEndProbe : MonoBehaviour
	{
		public bool ended;
		public void OnConquerClipEnd() { ended = true; }
	}

	[Fact]
	public void GiantStageBelowDreamTwelveFadesIntoTheDeeperDream()
	{
		GameRun.Start();
		Host.RegisterClipEndEvent("Giant_Conquer", "OnConquerClipEnd");
		ClipEndProbe probe = GameRun.Find<ClipEndProbe>("UIManager/UIIntoDeeperDream/Giant");
		EnterGiantStage();
		Assert.Equal(100, GameRun.User.CurrentStage);
		GameRun.Frames(32);
		Assert.True(GameRun.Shown("UIIntoDeeperDream"));
		Assert.False(probe.ended);
		Assert.Equal("Sleeper", GameRun.Label("UIIntoDeeperDream/LbName"));
		UIManager.Instance.UIIntoDeeperDream.OnClickBtConquer();
		Assert.True(GameRun.Shown("UIConquerPopUp"));
		Assert.False(GameRun.Find<UIButton>("UIManager/UIIntoDeeperDream/BtConquer").isEnabled);
	}

	[Fact]
	public void GiantStageFromDreamTwelveIsPlayedAsANormalStage()
	{
		GameRun.Start();
		for (int i = 0; i < LogicConstants.kMaxDreamLevel; ++i) GameRun.User.ResetDream();
		EnterGiantStage();
		Assert.Equal(101, GameRun.User.CurrentStage);
		Assert.Equal("Last Dream", GameRun.Label("UIMonsterStatus/LbName"));
		Assert.Equal("101", GameRun.Label("UIStage/Stage4/LbStage"));
	}

	[Fact]
	public void ConquerResetsTheRunOneDreamDeeperAndKeepsTheRest()
	{
		GameRun.Start();
		UserManager user = GameRun.User;
		user.AddHero(2, true);
		user.AddSkill(1, 101, true);
		user.AddSkill(1, 102, true);
		ActiveSkillManager.Instance.UpdateActiveSkill();
		ActiveSkillManager.Instance.UseSkill(1);
		user.ChangeCash(3);
		EnterGiantStage();
		GameRun.Frames(31);
		int stageClears = user.GetAchivementValue(AchivementType.kCumulativeStageClear).IntValue();

		UIManager.Instance.UIIntoDeeperDream.OnClickBtConquer();
		UIManager.Instance.UIConquerPopUp.OnClickBtDo();
		Assert.True(user.IsCreatureDictionaryExists(3001));
		GameRun.Frames(31);
		Assert.Equal(1, user.DreamLevel);
		Assert.Equal(1, user.Stage);
		Assert.Equal(1, user.CurrentStage);
		Assert.Single(user.HeroList);
		Assert.False(user.IsSkillExist(1, 101));
		Assert.Equal((BigInteger)0, user.Gold);
		Assert.Equal((BigInteger)3, user.Cash);
		Assert.Equal((BigInteger)10, user.TapDamage);
		Assert.Equal(0, user.GetDungeonClearCount(1));
		Assert.Equal(stageClears, user.GetAchivementValue(AchivementType.kCumulativeStageClear).IntValue());
		Assert.True(user.IsAchivementClear(4));
		Assert.Equal(120f, PassiveManager.Instance.CalculateIncreaseFactor(PassiveType.kIncreaseAllHeroDamage), 3);
		Assert.Equal(DateTime.MinValue, user.GetActiveSkillCooldown(1));
		Assert.Equal("Sprites/Skill/skillicon01", GameRun.Find<UI2DSprite>("UIManager/UIActiveSkill/Left/SkillList/BtSkill1/Icon").sprite2D.name);
		Assert.False(GameRun.Shown("UIIntoDeeperDream"));
		Assert.Equal("Lv.1", GameRun.Label("UIHero/Scroll View/Grid/UIItemHero1/Left/PanelLevel/LbLevel"));
		Assert.Equal("Caterpillar", GameRun.Label("UIMonsterStatus/LbName"));

		EnterGiantStage();
		GameRun.Frames(31);
		Assert.Equal("Dreamer", GameRun.Label("UIIntoDeeperDream/LbName"));
	}

	[Fact]
	public void CancelReopensTheDeeperDreamAndChangesNothing()
	{
		GameRun.Start();
		EnterGiantStage();
		GameRun.Frames(31);
		UIManager.Instance.UIIntoDeeperDream.OnClickBtConquer();
		UIManager.Instance.UIConquerPopUp.OnClickClose();
		Assert.True(GameRun.Shown("UIIntoDeeperDream"));
		Assert.True(GameRun.Find<UIButton>("UIManager/UIIntoDeeperDream/BtConquer").isEnabled);
		Assert.Equal(0, GameRun.User.DreamLevel);
		Assert.Equal(LogicConstants.kGiantStage, GameRun.User.Stage);
	}
}
