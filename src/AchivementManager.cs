using PelbeLor.Library.Unity;

/// <summary>
/// Clears achievements as their counters reach their targets and applies their passives.
/// </summary>
public class AchivementManager : TMonoSingleton<AchivementManager>
{
	/// <summary>
	/// Adds the passives of the achievements the profile has cleared.
	/// </summary>
	public override void Initialize()
	{
		foreach (AchivementData data in LogicDataManager.Instance.AchivementDataStorage.AchivementDataDict.Values)
		{
			if (UserManager.Instance.IsAchivementClear(data.achivementId))
			{
				PassiveManager.Instance.AddPassive(data, false);
			}
		}
	}

	/// <summary>
	/// The counter as a percentage of the target: 30 of 50 gives 60.
	/// </summary>
	public float GetProgress(int achivementId)
	{
		AchivementData data = LogicDataManager.Instance.AchivementDataStorage.AchivementDataDict[achivementId];
		return UserManager.Instance.GetAchivementValue(data.achivementType).FloatValue() / data.factor.FloatValue() * 100.0f;
	}

	public void UpdateAchivement()
	{
		foreach (AchivementData data in LogicDataManager.Instance.AchivementDataStorage.AchivementDataDict.Values)
		{
			if (!UserManager.Instance.IsAchivementClear(data.achivementId) && UserManager.Instance.GetAchivementValue(data.achivementType) >= data.factor)
			{
				UserManager.Instance.AddClearAchivement(data.achivementId);
				PassiveManager.Instance.AddPassive(data);
				UIManager.Instance.Hero.UpdateStat();
				UIManager.Instance.UIAchivement.UpdateStatus(data.achivementId);
			}
		}
	}
}
