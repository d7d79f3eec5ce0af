/*
 * Checks that the user profile keeps heroes, skills, currencies, clear counts, cooldowns and
 * achievement counters across a restart from the returned save. The tests also cover saving on the
 * next frame and how tap damage and DPS are derived from heroes and their passives.
 */
using System;
using PelbeLor.Library.Data;
using Xunit;

public class ProfileTests
{
	[Fact]
	public void ProfileSurvivesSaveAndNewStart()
	{
		string save = GameRun.Start();
		UserManager user = GameRun.User;
		user.AddHero(2, true);
		user.LevelUpHero(2, true);
		user.ChangeGold(5000);
		user.ChangeCash(7);
		user.AddSkill(1, 101, true);
		user.AddDungeonClearCount(1);
		DateTime cooldown = new DateTime(2030, 1, 2, 3, 4, 5, DateTimeKind.Utc);
		user.SetActiveSkillCooldown(1, cooldown);
		user.AddTap();
		// Forces the save now rather than waiting for a frame.
		user.SaveProperty(true);

		GameRun.Start(save);
		user = GameRun.User;
		Assert.Equal(2, user.GetHeroLevel(2));
		Assert.True(user.IsSkillExist(1, 101));
		Assert.Equal((BigInteger)5000, user.Gold);
		Assert.Equal((BigInteger)7, user.Cash);
		Assert.Equal(1, user.GetDungeonClearCount(1));
		Assert.Equal(cooldown, user.GetActiveSkillCooldown(1));
		Assert.Equal((BigInteger)1, user.GetAchivementValue(AchivementType.kCumulativeTap));
		// The single LevelUpHero call above is counted as one hero upgrade.
		Assert.Equal((BigInteger)1, user.GetAchivementValue(AchivementType.kCumulativeHeroUpgrade));
	}

	[Fact]
	public void ChangesAreSavedOnTheNextFrame()
	{
		string save = GameRun.Start();
		GameRun.User.ChangeGold(42);
		// Without an explicit save, one frame is enough for the change to be written.
		GameRun.Frames(1);
		GameRun.Start(save);
		Assert.Equal((BigInteger)42, GameRun.User.Gold);
	}

	[Fact]
	public void NewProfileOwnsHeroOneAndDealsTapDamage()
	{
		GameRun.Start();
		Assert.Single(GameRun.User.HeroList);
		Assert.Equal(1, GameRun.User.GetHeroLevel(1));
		Assert.Equal((BigInteger)10, GameRun.User.TapDamage);
		Assert.Equal((BigInteger)0, GameRun.User.Dps);
	}

	[Fact]
	public void UpdateDamageSplitsDpsAndTapHeroesWithTheirPassives()
	{
		GameRun.Start();
		UserManager user = GameRun.User;
		user.AddHero(2, true);
		user.AddSkill(1, 101, true);
		// Skill 101 turns the base tap damage of 10 into 15, and hero 2 alone gives a DPS of 5.
		Assert.Equal((BigInteger)15, user.TapDamage);
		Assert.Equal((BigInteger)5, user.Dps);
		user.AddSkill(2, 201, true);
		user.AddHero(4, false);
		user.AddSkill(4, 401, true);
		// (7 + 150) × 125 / 100 = 19625 / 100 = 196 in integer division. Skill 401 scales the DPS
		// heroes but leaves tap damage at 15.
		Assert.Equal((BigInteger)((7 + 150) * 125 / 100), user.Dps);
		Assert.Equal((BigInteger)15, user.TapDamage);
	}
}
