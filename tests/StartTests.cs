/*
 * Covers restarting into the saved stage, Escape closing the deepest open pop-up before opening
 * the exit prompt, and the exit prompt's two buttons.
 */
using PelbeLor.Library.Data;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void GameStartsFromTheLoadingSceneIntoTheSavedStage()
	{
		string save = GameRun.Start();
		GameRun.OpenStages(3);
		DungeonManager.Instance.ChangeStage(2);
		GameRun.User.SaveProperty(true);

		GameRun.Start(save);
		Assert.Equal(2, GameRun.User.CurrentStage);
		// Stage 2 is shown in the Stage4 slot, and the right arrow is enabled because stage 3 is
		// open.
		Assert.Equal("2", GameRun.Label("UIStage/Stage4/LbStage"));
		Assert.Equal("Slime", GameRun.Label("UIMonsterStatus/LbName"));
		Assert.True(GameRun.Find<UIButton>("UIManager/UIStage/Right/BtRight").isEnabled);
	}

	[Fact]
	public void BackClosesTheDeepestShownPopUpFirstThenOpensExit()
	{
		GameRun.Start();
		// Closes the two pop-ups that are open at start, so that Escape acts only on the panels
		// this test opens.
		UIManager.Instance.UIFreeGold.Close();
		UIManager.Instance.UISpritePopUp.Close();
		UIManager.Instance.UIStatus.Open();
		// Discovering creature 1002 shows the sprite pop-up above the status panel, so the first
		// Escape closes it.
		CreatureDictionaryManager.Instance.NotifyCreatureDiscover(1002);
		Back();
		Assert.False(UIManager.Instance.UISpritePopUp.IsActive());
		Assert.True(UIManager.Instance.UIStatus.IsActive());
		Back();
		Assert.False(UIManager.Instance.UIStatus.IsActive());
		UIManager.Instance.UIAchivement.Open();
		UIManager.Instance.UIAchivementSpecify.Open(1);

		Back();
		Assert.False(UIManager.Instance.UIAchivementSpecify.IsActive());
		Assert.True(UIManager.Instance.UIAchivement.IsActive());
		Back();
		Assert.False(UIManager.Instance.UIAchivement.IsActive());
		Assert.False(UIManager.Instance.UIExitPopUp.IsActive());
		Back();
		Assert.True(UIManager.Instance.UIExitPopUp.IsActive());
		Assert.Equal("Quit the game?", GameRun.Label("UIExitPopUp/LbTitle"));
	}

	[Fact]
	public void ExitPopUpYesSavesAndQuitsAndNoCloses()
	{
		string save = GameRun.Start();
		UIManager.Instance.UIExitPopUp.Open();
		UIManager.Instance.UIExitPopUp.OnClickBtNo();
		Assert.False(UIManager.Instance.UIExitPopUp.IsActive());

		GameRun.User.ChangeCash(9);
		UIManager.Instance.UIExitPopUp.Open();
		// Yes saves before quitting, so the 9 cash is back after the restart.
		UIManager.Instance.UIExitPopUp.OnClickBtYes();
		Assert.True(Application.isQuit);
		GameRun.Start(save);
		Assert.Equal((BigInteger)9, GameRun.User.Cash);
	}

	/// <summary>
	/// Presses Escape, then runs one frame so the key press is handled before the caller asserts.
	/// </summary>
	static void Back()
	{
		Host.PressKey(KeyCode.Escape);
		GameRun.Frames(1);
	}
}
