using PelbeLor;
using PelbeLor.Library.Data;
using PelbeLor.Library.Unity;

/// <summary>
/// Offers an hour of idle gold for purchase, from stage kBuyGoldLimitLevel on. The store's answer
/// comes back through PurchaseManager.onPurchased.
/// </summary>
public class UIBuyGoldPurchaseButton : UIPurchaseButton
{
	private UILabel m_lbGold;
	private UIButton m_button;
	private BigInteger m_amount;

	public void Initialize()
	{
		m_lbGold = transform.FindChild("LbGold").GetComponent<UILabel>();
		m_button = GetComponent<UIButton>();
		TMonoSingleton<PurchaseManager>.Instance.onPurchased += onPurchased;
		UpdateStatus();
	}

	private void Update()
	{
		UpdateStatus();
	}

	public void UpdateStatus()
	{
		bool isOpen = UserManager.Instance.Stage >= LogicConstants.kBuyGoldLimitLevel;
		m_amount = TMonoSingleton<FormulaManager>.Instance.CalculateBuyGoldAmount();
		m_button.isEnabled = isOpen;
		m_lbGold.gameObject.SetActive(isOpen);
		m_lbGold.text = m_amount.ToString();
	}

	private void onPurchased(string productId)
	{
		if (productId == purchaseId)
		{
			UserManager.Instance.ChangeGold(m_amount);
			UIManager.Instance.Hero.UpdateCurrency();
		}
	}
}
