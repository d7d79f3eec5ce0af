/*
 * Settings panel. On first Open it binds the child labels and fills them with localized strings,
 * then shows the sound on/off state and an ad banner. Button handlers toggle sound, restore
 * purchases, or close this panel and open the credit or language panel. Close hides the panel and
 * its banner.
 */
using UnityEngine;
using PelbeLor;
using PelbeLor.Library.Unity;
using PelbeLor.Library.Data;

public class UISetting : UIBase 
{
	#region Private Variables
    private UILabel m_lbTitle;
    private UILabel m_lbBtSound;
	private UILabel m_lbSoundState;
    private UILabel m_lbBtRestore;
    private UILabel m_lbBtCredit;
    private bool m_isInitilized;
	#endregion

    #region Public Functions
    /// <summary>
    /// Child paths are fixed, so a missing child fails here. The sound state label gets no text
    /// until UpdateStatus runs.
    /// </summary>
    public void Initiliaze()
	{
		m_lbTitle = transform.FindChild("LbTitle").GetComponent<UILabel>();
		m_lbTitle.text = LogicDataManager.Instance.StringBagStorage.GetString("setting");

		m_lbBtSound = transform.FindChild("BtSound/LbName").GetComponent<UILabel>();
		m_lbBtSound.text = LogicDataManager.Instance.StringBagStorage.GetString("sound");

		m_lbSoundState = transform.FindChild("BtSound/LbState").GetComponent<UILabel>();

		m_lbBtRestore = transform.FindChild("BtRestore/LbName").GetComponent<UILabel>();
        m_lbBtRestore.text = LogicDataManager.Instance.StringBagStorage.GetString("restorepurchase");

		m_lbBtCredit = transform.FindChild("BtCredit/LbName").GetComponent<UILabel>();
        m_lbBtCredit.text = LogicDataManager.Instance.StringBagStorage.GetString("credit");

		m_isInitilized = true;
	}

    public void Open()
    {
		if(!m_isInitilized)
		{
			Initiliaze();
		}

		// The state label is refreshed before activation, so the panel never appears with an old
		// on/off value.
		UpdateStatus();
        gameObject.SetActive(true);
		TMonoSingleton<SPASAdManager>.Instance.ShowAdMobBanner(TextAnchor.LowerCenter);
    }

    public override void Close()
    {
        gameObject.SetActive(false);
		TMonoSingleton<SPASAdManager>.Instance.HideAdMobBanner();
    }
	public void UpdateStatus()
	{
		if(TMonoSingleton<OptionManager>.Instance.SoundEnable)
		{
			m_lbSoundState.text = LogicDataManager.Instance.StringBagStorage.GetString("on");
		}
		else
		{
			m_lbSoundState.text = LogicDataManager.Instance.StringBagStorage.GetString("off");
		}
	}

	public void OnClickBtSound()
	{
		// The sound flag is read back after toggling, so the label follows the manager's state.
		TMonoSingleton<OptionManager>.Instance.ToggleSound();
		UpdateStatus();
	}

	public void OnClickBtRestore()
	{
		TMonoSingleton<PurchaseManager>.Instance.Restore();
	}

	public void OnClickBtCredit()
	{
		Close();
		TMonoSingleton<UIManager>.Instance.UICredit.Open();
	}

	public void OnClickBtLanguage()
	{
		Close();
		TMonoSingleton<UIManager>.Instance.UILanguage.Open();
	}
	#endregion
}
