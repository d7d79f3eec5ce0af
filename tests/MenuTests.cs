/*
 * Drives the main menu, settings, language, game-service, shop and free-gold screens through their
 * click handlers. Store, ad and game-service calls are checked through the request lists and
 * counters their singletons record. Where a setting must be kept, the save string returned by
 * GameRun.Start is passed back to restart from that profile.
 */
using PelbeLor;
using PelbeLor.Library.Data;
using PelbeLor.Library.Unity;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Turning sound off sets the listener volume to 0, and after the restart the option is still
	/// off and the volume is still 0.
	/// </summary>
	[Fact]
	public void SoundToggleIsKeptAndAppliedToTheListener()
	{
		string save = GameRun.Start();
		UIManager.Instance.MainMenu.OnClickBtOption();
		Assert.Equal("On", GameRun.Label("UISetting/BtSound/LbState"));
		UIManager.Instance.UISetting.OnClickBtSound();
		Assert.Equal("Off", GameRun.Label("UISetting/BtSound/LbState"));
		Assert.Equal(0f, AudioListener.volume);
		GameRun.Start(save);
		Assert.False(OptionManager.Instance.SoundEnable);
		Assert.Equal(0f, AudioListener.volume);
	}

	/// <summary>
	/// Restore records exactly one request, and no-ads stays unpurchased because no purchase
	/// completes. Credit closes the settings.
	/// </summary>
	[Fact]
	public void RestoreAndCreditFromTheSettings()
	{
		GameRun.Start();
		UIManager.Instance.UISetting.Open();
		UIManager.Instance.UISetting.OnClickBtRestore();
		Assert.Equal(1, TMonoSingleton<PurchaseManager>.Instance.restoreRequests);
		Assert.False(TMonoSingleton<PurchaseManager>.Instance.IsNoAdsPurchased());
		UIManager.Instance.UISetting.OnClickBtCredit();
		Assert.False(GameRun.Shown("UISetting"));
		Assert.Equal("Made by the dream team.", GameRun.Label("UICredit/LbCredit"));
	}

	[Fact]
	public void LanguageChoiceSwitchesTheShownTextsAndIsKept()
	{
		// The returned save is used below to show that the chosen language survives a restart.
		string save = GameRun.Start();
		UIManager.Instance.UISetting.OnClickBtLanguage();
		UIManager.Instance.UILanguage.OnClickBtKorean();
		Assert.False(GameRun.Shown("UILanguage"));
		Assert.Equal("기사", GameRun.Label("UIHero/Scroll View/Grid/UIItemHero1/Left/LbName"));
		Assert.Equal("애벌레", GameRun.Label("UIMonsterStatus/LbName"));
		Assert.Equal("초원", GameRun.Label("UIDungeonStatus/LbName"));
		GameRun.Start(save);
		Assert.Equal("10 탭 피해", GameRun.Label("UIHero/Right/LbTap"));
	}

	/// <summary>
	/// Logging in flips the button to "Log out", and a second click disconnects. Leaderboard and
	/// achievement clicks are recorded in that order.
	/// </summary>
	[Fact]
	public void GameServiceLogsInAndOutAndHandsOnItsScreens()
	{
		GameRun.Start();
		UIGameService panel = UIManager.Instance.UIGameService;
		UIManager.Instance.MainMenu.OnClickBtGameCenter();
		Assert.Equal("Google Play Games", GameRun.Label("UIGameService/LbTitle"));
		Assert.Equal("Log in", GameRun.Label("UIGameService/BtLogInOut/LbName"));
		panel.OnClickBtLogInOut();
		Assert.Equal("Log out", GameRun.Label("UIGameService/BtLogInOut/LbName"));
		panel.OnClickBtLogInOut();
		Assert.False(TMonoSingleton<GameServiceManager>.Instance.isConnected);
		Assert.Equal("Log in", GameRun.Label("UIGameService/BtLogInOut/LbName"));
		panel.OnClickBtLeaderboard();
		panel.OnClickBtAcheievement();
		Assert.Equal(new[] { "leaderboards", "achievements" }, TMonoSingleton<GameServiceManager>.Instance.requests);
	}

	[Fact]
	public void IPhoneShowsGameCenterWithoutALoginButton()
	{
		// Application.platform is static, so the finally block puts Android back for the tests
		// that expect the Android screens.
		Application.platform = RuntimePlatform.IPhonePlayer;
		try
		{
			GameRun.Start();
			UIManager.Instance.UIGameService.Open();
			Assert.Equal("Game Center", GameRun.Label("UIGameService/LbTitle"));
			Assert.False(GameRun.Find<UIButton>("UIManager/UIGameService/BtLogInOut").isEnabled);
			Assert.Equal("Sprites/UI/gamecenter", GameRun.Find<UI2DSprite>("UIManager/UIMainMenu/BtGamCenter/Icon").sprite2D.name);
		}
		finally
		{
			Application.platform = RuntimePlatform.Android;
		}
	}

	/// <summary>
	/// No-ads only records a store request, so its button stays shown until a purchase completes.
	/// </summary>
	[Fact]
	public void MainMenuOpensItsScreensAndHandsOnNoAdsAndMoreApps()
	{
		GameRun.Start();
		UIMainMenu menu = UIManager.Instance.MainMenu;
		menu.OnClickBtAchivement();
		menu.OnClickBtDictionary();
		Assert.True(GameRun.Shown("UIAchivement"));
		Assert.True(GameRun.Shown("UICreatureDictionary"));
		menu.OnClickBtNoAds();
		menu.OnClickBtMore();
		Assert.Contains(PurchaseManager.kNoAdsId, TMonoSingleton<PurchaseManager>.Instance.requests);
		Assert.True(GameRun.Shown("UIMainMenu/BtNoAds"));
		Assert.Equal(1, TMonoSingleton<SPASAdManager>.Instance.moreAppsRequests);
	}

	/// <summary>
	/// Clicking a shop item only requests "cash2", so cash stays at 0.
	/// </summary>
	[Fact]
	public void ShopOpensFromTheHeroListAndAsksTheStore()
	{
		GameRun.Start();
		UIManager.Instance.Hero.OnClickShop();
		Assert.Equal("Shop", GameRun.Label("UIShop/LbTitle"));
		GameRun.Find<UIPurchaseButton>("UIManager/UIShop/Btcash2").OnClickBt();
		Assert.Equal(new[] { "cash2" }, TMonoSingleton<PurchaseManager>.Instance.requests);
		Assert.Equal((BigInteger)0, GameRun.User.Cash);
	}

	/// <summary>
	/// Free gold needs hero 2 here and pays 90 for a watched video. The offer is then gone, and it
	/// is still gone after a restart from the save.
	/// </summary>
	[Fact]
	public void FreeGoldIsOfferedOnceADayAndPaysForAWatchedVideo()
	{
		string save = GameRun.Start();
		GameRun.User.AddHero(2, true);
		UIFreeGold freeGold = UIManager.Instance.UIFreeGold;
		Assert.True(freeGold.IsActive());
		freeGold.Open();
		Assert.Equal("90 gold!", GameRun.Label("UIFreeGold/LbReward"));
		freeGold.OnClickBtWatchVideo();
		Assert.Equal((BigInteger)90, GameRun.User.Gold);
		Assert.False(freeGold.IsActive());
		GameRun.Start(save);
		Assert.False(UIManager.Instance.UIFreeGold.IsActive());
	}

	[Fact]
	public void SkippedVideoCreditsNothing()
	{
		GameRun.Start();
		GameRun.User.AddHero(2, true);
		// A skipped result must credit no gold.
		TMonoSingleton<SPASAdManager>.Instance.videoResult = ShowResult.Skipped;
		UIManager.Instance.UIFreeGold.Open();
		UIManager.Instance.UIFreeGold.OnClickBtWatchVideo();
		Assert.Equal((BigInteger)0, GameRun.User.Gold);
	}

	[Fact]
	public void PrefabTestLoadsTheCaterpillarUnderItsObject()
	{
		// The scenes are registered before loading, and one frame lets the asynchronous load
		// finish.
		Scenes.Register();
		Application.LoadLevelAsync("PrefabTest");
		GameRun.Frames(1);
		Assert.Equal("caterpillar", GameObject.Find("PrefabTest").transform.GetChild(0).name);
	}
}
