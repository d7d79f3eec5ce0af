using UnityEngine;
using PelbeLor.Library.Unity;

/// <summary>
/// The game scene's start: data, profile, passives, damage, the sound option and the UI come up in
/// this order, then the saved stage is entered and the daily free gold may offer itself.
/// </summary>
public class GameManager : MonoBehaviour
{
	void Start()
	{
		// Each manager initializes on its first Instance, so the order of these lists is the order
		// the game comes up in.
		MonoBehaviour[] logic =
		{
			TMonoSingleton<LogicDataManager>.Instance,
			TMonoSingleton<UserManager>.Instance,
			TMonoSingleton<PassiveManager>.Instance,
			TMonoSingleton<AchivementManager>.Instance,
			TMonoSingleton<ActiveSkillManager>.Instance,
		};
		TMonoSingleton<UserManager>.Instance.UpdateDamage();

		MonoBehaviour[] view =
		{
			TMonoSingleton<OptionManager>.Instance,
			TMonoSingleton<SoundManager>.Instance,
			TMonoSingleton<UIManager>.Instance,
		};
		TMonoSingleton<DungeonManager>.Instance.ChangeStage(TMonoSingleton<UserManager>.Instance.CurrentStage);

		MonoBehaviour dailyBonus = TMonoSingleton<DailyBonusManager>.Instance;
	}
}
