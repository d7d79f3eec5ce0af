using UnityEngine;
using PelbeLor.Library.Unity;

/// <summary>
/// Asks before the giant is conquered. Confirming resets the run one dream deeper under a white fade;
/// cancelling goes back to the deeper-dream screen.
/// </summary>
public class UIConquerPopUp : UIConfirmPopUp
{
	public void Open()
	{
		StringBagStorage storage = LogicDataManager.Instance.StringBagStorage;
		Open(storage.GetString("conquer.title"), storage.GetString("conquer.message"), storage.GetString("conquer"), onConquer, onCancel);
	}

	private void onConquer()
	{
		UIManager.Instance.UIIntoDeeperDream.ConquerGiant();
		UIManager.Instance.UIFade.DoFadeInOut(Color.white, 1.0f, intoDeeperDream, 1.0f, null);
	}

	private void intoDeeperDream()
	{
		UserManager.Instance.ResetDream();
		PassiveManager.Instance.Initialize();
		AchivementManager.Instance.Initialize();
		ActiveSkillManager.Instance.UpdateActiveSkill();
		UserManager.Instance.UpdateDamage();

		UIManager.Instance.Hero.Refresh();
		UIManager.Instance.ActiveSkill.Refresh();
		UIManager.Instance.UIIntoDeeperDream.Close();
		TMonoSingleton<DungeonManager>.Instance.ChangeStage(1);
	}

	private void onCancel()
	{
		UIManager.Instance.UIIntoDeeperDream.Open();
	}
}
