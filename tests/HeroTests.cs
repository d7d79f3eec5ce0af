/*
 * Drives the hero list, skill unlocks, the buy-gold offer and the damage formulas. Each test
 * starts a fresh game with GameRun.Start, then sets gold, cash, heroes or skills directly on the
 * user. It then calls the same click handlers the buttons use and reads labels or components back
 * by their scene path. UpdateStatus is called after stages or levels are changed outside the UI,
 * so that the rows are rebuilt before they are read.
 */
using System;
using System.Threading;
using PelbeLor;
using PelbeLor.Library.Data;
using PelbeLor.Library.Unity;
using Xunit;

public class HeroTests
{
	const string kGrid = "UIManager/UIHero/Scroll View/Grid/";

	/// <summary>
	/// Appends "UIItemHero" and the id to the grid path, so Row(3) finds the object named
	/// UIItemHero3 under the grid.
	/// </summary>
	static UIItemHero Row(int heroId) { return GameRun.Find<UIItemHero>(kGrid + "UIItemHero" + heroId); }

	/// <summary>
	/// Hero 2 is hired for exactly the 5 gold given, which leaves a balance of 0, a DPS label of 5
	/// and level 1 on its row.
	/// </summary>
	[Fact]
	public void HireHeroTwoForFiveGold()
	{
		GameRun.Start();
		GameRun.User.ChangeGold(5);
		Row(2).OnClickBtLevelUp();
		Assert.True(GameRun.User.IsHeroExists(2));
		Assert.Equal((BigInteger)0, GameRun.User.Gold);
		Assert.Equal("5 DPS", GameRun.Label("UIHero/Left/LbDps"));
		Assert.Equal("Lv.1", GameRun.Label("UIHero/Scroll View/Grid/UIItemHero2/Left/PanelLevel/LbLevel"));
	}

	[Fact]
	public void HeroPastItsRequiredStageIsHiredAtItsGraphPrice()
	{
		GameRun.Start();
		// A new game lists two rows. Opening stage 4 and rebuilding the list brings in hero 3 with
		// a cost of 200.
		Assert.Equal(2, UIManager.Instance.Hero.transform.FindChild("Scroll View/Grid").childCount);
		GameRun.OpenStages(4);
		UIManager.Instance.Hero.UpdateStatus();
		Assert.Equal("200", GameRun.Label("UIHero/Scroll View/Grid/UIItemHero3/Right/BtLevelUp/LbCost"));
		GameRun.User.ChangeGold(200);
		Row(3).OnClickBtLevelUp();
		Assert.True(GameRun.User.IsHeroExists(3));
	}

	/// <summary>
	/// Hero 1's level 2 costs 5. With 4 gold, UpdatePrice disables the button and a click still
	/// leaves level 1. One more gold makes 5, so the click reaches level 2, spends all 5 and shows
	/// the next cost of 6.
	/// </summary>
	[Fact]
	public void LevelUpFollowsHeroOnesPriceRuleAndIsRefusedWhenGoldIsShort()
	{
		GameRun.Start();
		GameRun.User.ChangeGold(4);
		Row(1).UpdatePrice();
		Assert.False(GameRun.Find<UIButton>(kGrid + "UIItemHero1/Right/BtLevelUp").isEnabled);
		Row(1).OnClickBtLevelUp();
		Assert.Equal(1, GameRun.User.GetHeroLevel(1));

		GameRun.User.ChangeGold(1);
		Row(1).OnClickBtLevelUp();
		Assert.Equal(2, GameRun.User.GetHeroLevel(1));
		Assert.Equal((BigInteger)0, GameRun.User.Gold);
		Assert.Equal("6", GameRun.Label("UIHero/Scroll View/Grid/UIItemHero1/Right/BtLevelUp/LbCost"));
		Assert.Equal((BigInteger)1, GameRun.User.GetAchivementValue(AchivementType.kCumulativeHeroLevelUp));
	}

	/// <summary>
	/// Hero 4 is paid in cash. With none, the click shows the shortfall pop-up, whose button opens
	/// the shop. With 12 cash the hire leaves 2, so its price is 10.
	/// </summary>
	[Fact]
	public void CashUnlockShowsNotEnoughCashWhoseButtonOpensTheShop()
	{
		GameRun.Start();
		GameRun.OpenStages(2);
		UIManager.Instance.Hero.UpdateStatus();
		Row(4).OnClickBtLevelUp();
		Assert.Equal("Not enough cash", GameRun.Label("UIConfirmPopUp/LbTitle"));
		UIManager.Instance.UIConfirmPopUp.OnClickBtDo();
		Assert.True(GameRun.Shown("UIShop"));

		GameRun.User.ChangeCash(12);
		Row(4).OnClickBtLevelUp();
		Assert.True(GameRun.User.IsHeroExists(4));
		Assert.Equal("2", GameRun.Label("UIHero/Right/LbCash"));
		Assert.Equal("150 DPS", GameRun.Label("UIHero/Left/LbDps"));
	}

	[Fact]
	public void SkillUnlockPaysAddsThePassiveAndOpensTheActiveSkill()
	{
		GameRun.Start();
		UserManager user = GameRun.User;
		// Nine calls take hero 1 from level 1 to level 10. At that level the next click offers a
		// skill unlock instead of a plain level-up.
		for (int i = 1; i < 10; ++i) user.LevelUpHero(1, true);
		UIManager.Instance.Hero.UpdateStatus();
		BigInteger tapDamage = user.TapDamage;
		user.ChangeGold(250);
		Row(1).OnClickBtLevelUp();
		Assert.True(GameRun.Shown("UISkillUnlock"));
		UIManager.Instance.SkillUnlock.OnClickBtUnlock();
		Assert.True(user.IsSkillExist(1, 101));
		// 250 - 200 = 50 gold is paid for skill 101, whose passive multiplies tap damage by 1.5.
		Assert.Equal((BigInteger)200, user.Gold);
		Assert.Equal(BigInteger.FloatMultiplication(tapDamage, 1.5f), user.TapDamage);
		Assert.False(GameRun.Find<UnityEngine.Transform>("UIManager/UIActiveSkill/Left/SkillList/BtSkill1/PanelCooldown").gameObject.activeSelf);

		GameRun.Find<UISkillUnlockButton>(kGrid + "UIItemHero1/Left/PanelSkill/Skill2").OnClickBt();
		UIManager.Instance.SkillUnlock.OnClickBtUnlock();
		Assert.True(ActiveSkillManager.Instance.IsActivatedSkill(1));
		Assert.Equal("Power Tap", GameRun.Label("UIActiveSkillSpecify/LbName"));
		Assert.Equal("Sprites/Skill/activeskill1", GameRun.Find<UI2DSprite>("UIManager/UIActiveSkill/Left/SkillList/BtSkill1/Icon").sprite2D.name);
	}

	[Fact]
	public void ActiveSkillRaisesDamageUntilItExpiresAndCashEndsItsCooldown()
	{
		GameRun.Start();
		UserManager user = GameRun.User;
		user.AddSkill(1, 101, true);
		user.AddSkill(1, 102, true);
		ActiveSkillManager.Instance.UpdateActiveSkill();
		UIManager.Instance.ActiveSkill.UpdateStatus();
		// Shortens skill 1's active time to 0.2 s in the loaded data dictionary itself, so that
		// the 250 ms sleep below outlasts it.
		LogicDataManager.Instance.ActiveSkillDataStorage.ActiveSkillDataDict[1].duration = 0.2f;
		UIActiveSkillButton button = GameRun.Find<UIActiveSkillButton>("UIManager/UIActiveSkill/Left/SkillList/BtSkill1");

		button.OnClickBt();
		// A tap damage of 15 (the base 10 × 1.5 from skill 101) reads 30 while the skill runs.
		Assert.Equal((BigInteger)30, user.TapDamage);
		Assert.Equal("30 Tap", GameRun.Label("UIHero/Right/LbTap"));
		GameRun.Frames(1);
		Assert.Equal("9m", GameRun.Label("UIActiveSkill/Left/SkillList/BtSkill1/PanelCooldown/LbCooldown"));
		// Sleeping past the 0.2 s and then running one frame ends the effect, so tap damage falls
		// back to 15.
		Thread.Sleep(250);
		GameRun.Frames(1);
		Assert.Equal((BigInteger)15, user.TapDamage);
		Assert.Equal("15 Tap", GameRun.Label("UIHero/Right/LbTap"));

		// A click during cooldown opens the unlock panel priced at 10 cash. With 0 cash, unlocking
		// shows the confirm pop-up. With exactly 10, the cooldown is reset to now or earlier and
		// the cash is spent down to 0.
		button.OnClickBt();
		Assert.Equal("10", GameRun.Label("UIActiveSkillUnlock/BtUnlock/PanelPrice/LbPrice"));
		UIManager.Instance.UIActiveSkillUnlock.OnClickBtUnlock();
		Assert.True(GameRun.Shown("UIConfirmPopUp"));
		user.ChangeCash(10);
		button.OnClickBt();
		UIManager.Instance.UIActiveSkillUnlock.OnClickBtUnlock();
		Assert.True(user.GetActiveSkillCooldown(1) <= DateTime.UtcNow);
		Assert.False(GameRun.Shown("UIActiveSkill/Left/SkillList/BtSkill1/PanelCooldown"));
		Assert.Equal((BigInteger)0, user.Cash);
	}

	/// <summary>
	/// Skill 2 is not owned, so its button opens the detail panel showing the hero it requires, and
	/// the third slot stays hidden.
	/// </summary>
	[Fact]
	public void LockedActiveSkillOpensItsDetail()
	{
		GameRun.Start();
		GameRun.Find<UIActiveSkillButton>("UIManager/UIActiveSkill/Left/SkillList/BtSkill2").OnClickBt();
		Assert.Equal("Battle Cry", GameRun.Label("UIActiveSkillSpecify/LbName"));
		Assert.Equal("Unlocked with Archer", GameRun.Label("UIActiveSkillSpecify/PanelDesc/LbRequire"));
		Assert.False(GameRun.Shown("UIActiveSkill/Left/SkillList/BtSkill3"));
	}

	/// <summary>
	/// The button stays disabled until stage kBuyGoldLimitLevel is open and a frame has run. A
	/// click only records a "gold" request. Completing another product leaves gold alone, and only
	/// completing "gold" adds the amount.
	/// </summary>
	[Fact]
	public void GoldPurchaseIsOfferedFromItsStageAndCreditedOnlyWhenPaid()
	{
		GameRun.Start();
		GameRun.User.AddHero(2, true);
		UIBuyGoldPurchaseButton button = GameRun.Find<UIBuyGoldPurchaseButton>("UIManager/UIActiveSkill/Right/SkillList/BtBuyGold");
		Assert.False(button.GetComponent<UIButton>().isEnabled);
		GameRun.OpenStages(LogicConstants.kBuyGoldLimitLevel);
		GameRun.Frames(1);
		Assert.True(button.GetComponent<UIButton>().isEnabled);
		BigInteger amount = FormulaManager.Instance.CalculateBuyGoldAmount();
		Assert.True(amount > 0);
		Assert.Equal(amount.ToString(), GameRun.Label("UIActiveSkill/Right/SkillList/BtBuyGold/LbGold"));

		BigInteger gold = GameRun.User.Gold;
		button.OnClickBt();
		Assert.Equal(gold, GameRun.User.Gold);
		Assert.Contains("gold", TMonoSingleton<PurchaseManager>.Instance.requests);
		TMonoSingleton<PurchaseManager>.Instance.CompletePurchaseForTest("cash1");
		Assert.Equal(gold, GameRun.User.Gold);
		TMonoSingleton<PurchaseManager>.Instance.CompletePurchaseForTest("gold");
		Assert.Equal(gold + amount, GameRun.User.Gold);
	}

	/// <summary>
	/// Level 200 gives 10 × the graph value × 4, while level 199 has no × 4 step. With skills 201
	/// and 301 added, hero 2 comes out at 9 and hero 1 at 10.
	/// </summary>
	[Fact]
	public void HeroDamageStepsFromLevelTwoHundredAndSplitsTheAllHeroFactor()
	{
		GameRun.Start();
		float graph200 = LogicDataManager.Instance.GraphDataStorage.GraphDataDict[1].parameter.GetValue(200);
		Assert.Equal(BigInteger.FloatMultiplication(10, graph200) * 4, FormulaManager.Instance.CalculateHeroDamage(1, 200));
		Assert.Equal(BigInteger.FloatMultiplication(10, LogicDataManager.Instance.GraphDataStorage.GraphDataDict[1].parameter.GetValue(199)), FormulaManager.Instance.CalculateHeroDamage(1, 199));

		GameRun.User.AddHero(2, true);
		GameRun.User.AddHero(3, true);
		GameRun.User.AddSkill(3, 301, true);
		GameRun.User.AddSkill(2, 201, true);
		Assert.Equal((BigInteger)9, FormulaManager.Instance.CalculateHeroDamage(2));
		Assert.Equal((BigInteger)10, FormulaManager.Instance.CalculateHeroDamage(1));
	}

	/// <summary>
	/// The two all-hero entries combine to 132, compared to three decimal places. Active skill 2
	/// lifts DPS to 12, yet the buy-gold amount is unchanged, so that time-limited boost is left
	/// out of it.
	/// </summary>
	[Fact]
	public void IncreaseFactorsCompoundAndIdleLeavesOutTimeLimitedPassives()
	{
		GameRun.Start();
		PassiveManager.Instance.AddPassive(LogicDataManager.Instance.SkillDataStorage.SkillDataDict[301]);
		PassiveManager.Instance.AddPassive(LogicDataManager.Instance.AchivementDataStorage.AchivementDataDict[1]);
		Assert.Equal(132f, PassiveManager.Instance.CalculateIncreaseFactor(PassiveType.kIncreaseAllHeroDamage), 3);

		GameRun.User.AddHero(2, true);
		BigInteger idleGold = FormulaManager.Instance.CalculateBuyGoldAmount();
		ActiveSkillManager.Instance.UseSkill(2);
		Assert.Equal((BigInteger)12, GameRun.User.Dps);
		Assert.Equal(idleGold, FormulaManager.Instance.CalculateBuyGoldAmount());
	}
}
