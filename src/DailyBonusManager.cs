using System;
using UnityEngine;
using PelbeLor.Library.Unity;

/// <summary>
/// Offers the free gold once a day, at start.
/// </summary>
public class DailyBonusManager : TMonoSingleton<DailyBonusManager>
{
	private const string m_kDailyBonusKey = "dailybonus";

	public override void Initialize()
	{
		if (PlayerPrefs.GetString(m_kDailyBonusKey) != today())
		{
			UIManager.Instance.UIFreeGold.Open();
		}
	}

	/// <summary>
	/// Marks today's offer as taken.
	/// </summary>
	public void UpdateDailyBonus()
	{
		PlayerPrefs.SetString(m_kDailyBonusKey, today());
	}

	private string today()
	{
		return DateTime.Now.ToString("yyyyMMdd");
	}
}
