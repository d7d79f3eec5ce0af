/*
 * Shop panel that binds its title label on first Open and sets the localized title each time it
 * opens. It shows an ad banner on open, which Close hides again.
 */
using UnityEngine;
using PelbeLor;
using PelbeLor.Library.Unity;

public class UIShop : UIBase
{
	#region Private Variables
    private UILabel m_lbTitle;
    private bool m_isInitialized;
	#endregion

	#region Public Functions
    public void Initialize()
    {
		m_lbTitle = transform.FindChild("LbTitle").GetComponent<UILabel>();

        m_isInitialized = true;
    }

	public void Open()
	{
		if(!m_isInitialized)
        {
            Initialize();
        }
        UpdateStatus();
        gameObject.SetActive(true);
		TMonoSingleton<SPASAdManager>.Instance.ShowAdMobBanner(TextAnchor.LowerCenter);
	}

    public void UpdateStatus()
    {
        // This runs on every Open, not only in Initialize, so the title shows whatever the string
        // bag returns at that time.
        m_lbTitle.text = LogicDataManager.Instance.StringBagStorage.GetString("shop");
    }

    public override void Close()
    {
        gameObject.SetActive(false);
		TMonoSingleton<SPASAdManager>.Instance.HideAdMobBanner();
    }
	#endregion
}
