/*
 * Offers gold for watching a rewarded video ad. Open builds the label references once, computes
 * the reward and shows the panel. The watch button starts the ad and closes the panel at once, and
 * the ad's callback later grants the reward. Both buttons update the daily bonus before closing.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using PelbeLor;
using PelbeLor.Library.Data;
using PelbeLor.Library.Language;
using PelbeLor.Library.Unity;

public class UIFreeGold : UIBase
{
	UILabel m_lbTitle;
	UILabel m_lbDesc;
	UILabel m_lbWatchVideo;
	UI2DSprite m_icon;
	UILabel m_lbReward;
	bool m_isInitialized;
	/// <summary>
	/// Set by UpdateStatus and read by getReward, so the gold granted equals the amount last shown.
	/// </summary>
	BigInteger	m_reward;

	public void Initialize()
	{
		m_lbTitle = transform.FindChild("LbTitle").GetComponent<UILabel>();
		m_lbDesc = transform.FindChild("LbDesc").GetComponent<UILabel>();
		m_lbWatchVideo = transform.FindChild("BtWatchVideo/LbTitle").GetComponent<UILabel>();
		m_icon = transform.FindChild("Portrait").GetComponent<UI2DSprite>();
		m_lbReward = transform.FindChild("LbReward").GetComponent<UILabel>();
		m_isInitialized = true;
	}

	public void Open()
	{
		if( m_isInitialized != true )
		{
			Initialize();
		}

		UpdateStatus();
		gameObject.SetActive(true);
	}

	public void UpdateStatus()
	{
		m_reward = TMonoSingleton<FormulaManager>.Instance.CalculateBuyGoldAmount(300f);
		m_lbReward.text = m_reward.ToString() + " " + TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("currency.gold") + "!";
	}

	public override void Close()
	{
		gameObject.SetActive(false);
	}

	public void OnClickBtWatchVideo()
	{
		// getReward receives the ad's result later, after this panel has already closed.
		TMonoSingleton<SPASAdManager>.Instance.ShowUnityAds("rewardedVideoZone", new ShowOptions() { pause = true, resultCallback = getReward } );
		
		TMonoSingleton<DailyBonusManager>.Instance.UpdateDailyBonus();
		Close();
	}

	public void OnClickBtClose()
	{
		TMonoSingleton<DailyBonusManager>.Instance.UpdateDailyBonus();
		Close();
	}

	void getReward(ShowResult result)
	{
		// Skipped or failed ads grant nothing.
		if (result == ShowResult.Finished)
		{
			TMonoSingleton<UserManager>.Instance.ChangeGold(m_reward);
			TMonoSingleton<UIManager>.Instance.Hero.UpdateCurrency();
		}
	}

	public override bool OnBackPressed()
	{
		// Consumes the back key only while this panel is visible.
		if( IsActive() )
		{
			OnClickBtClose();
			return true;
		}
		return false;
	}
}
