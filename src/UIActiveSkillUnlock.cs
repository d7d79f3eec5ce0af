/*
 * Shows an active skill's name, icon, remaining cooldown and cash price, and spends that price to
 * end the cooldown when the unlock button is pressed. Open finds the child widgets on first use,
 * fills them through UpdateStatus and shows a bottom banner ad, which Close hides again. The price
 * the unlock charges is the one UpdateStatus last stored in m_price, so it matches the label.
 */
using System;
using UnityEngine;
using PelbeLor;
using PelbeLor.Library.Data;
using PelbeLor.Library.Unity;

/// <summary>
/// Popup that ends an active skill's cooldown for its cash price.
/// </summary>
public class UIActiveSkillUnlock : UIBase
{
	#region Private Variables
	private UI2DSprite m_icon;
	private UILabel m_lbName;
	private UILabel m_lbCooldown;
	private UILabel m_lbPrice;
	private int m_activeSkillId;
	private BigInteger m_price;
	private bool m_isInitialized;
	#endregion

	#region Public Functions
	public void Initialize()
	{
		m_icon = transform.FindChild("BgIcon/Icon").GetComponent<UI2DSprite>();
		m_lbName = transform.FindChild("LbName").GetComponent<UILabel>();
		m_lbCooldown = transform.FindChild("LbCooldown").GetComponent<UILabel>();
		m_lbPrice = transform.FindChild("BtUnlock/PanelPrice/LbPrice").GetComponent<UILabel>();
		transform.FindChild("BtUnlock/LbUnlock").GetComponent<UILabel>().text = LogicDataManager.Instance.StringBagStorage.GetString("cooldown.end");

		m_isInitialized = true;
	}

	public void Open(int activeSkillId)
	{
		// Open may be called before any Initialize, and the widget fields stay null until
		// Initialize runs.
		if (!m_isInitialized)
		{
			Initialize();
		}

		m_activeSkillId = activeSkillId;
		UpdateStatus();

		gameObject.SetActive(true);
		TMonoSingleton<SPASAdManager>.Instance.ShowAdMobBanner(TextAnchor.LowerCenter);
	}

	public void UpdateStatus()
	{
		ActiveSkillData data = LogicDataManager.Instance.ActiveSkillDataStorage.ActiveSkillDataDict[m_activeSkillId];
		m_lbName.text = LogicDataManager.Instance.StringBagStorage.GetString(data.name);
		m_icon.sprite2D = ResourceManager.Instance.Load<Sprite>(ResourcePath.kSkillIconPath + data.icon);
		m_icon.MakePixelPerfect();

		// The seconds left are read once here, so the label does not count down until UpdateStatus
		// runs again; a cooldown already over gives zero or a negative count.
		TimeSpan span = UserManager.Instance.GetActiveSkillCooldown(m_activeSkillId) - DateTime.UtcNow;
		m_lbCooldown.text = LogicDataManager.Instance.StringBagStorage.GetString("cooldown") + " : " + (int)span.TotalSeconds + "s";

		m_price = data.price;
		m_lbPrice.text = m_price.ToString();
	}

	public override void Close()
	{
		gameObject.SetActive(false);
		TMonoSingleton<SPASAdManager>.Instance.HideAdMobBanner();
	}

	public void OnClickBtClose()
	{
		Close();
	}

	public void OnClickBtUnlock()
	{
		// The popup closes before the cash check, so it is gone whether the unlock goes through or
		// the not-enough-cash popup appears.
		Close();
		if (!UserManager.Instance.IsEnoughCash(m_price))
		{
			UIManager.Instance.ShowCashNotEnoughPopUp();
			return;
		}

		UserManager.Instance.ChangeCash(-m_price);
		// Setting the end time to now is what ends the cooldown, because GetActiveSkillCooldown
		// then returns a time already passed.
		UserManager.Instance.SetActiveSkillCooldown(m_activeSkillId, DateTime.UtcNow);
		UIManager.Instance.ActiveSkill.UpdateStatus();
		UIManager.Instance.Hero.UpdateCurrency();
	}
	#endregion
}
