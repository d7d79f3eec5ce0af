/*
 * Shows the giant screen. Open initializes once, shows the next giant (DreamLevel + 1, capped at
 * 11) with its name and description, and stops the DungeonManager until Close resumes it. The
 * conquer button opens the conquer pop-up and disables itself until the next Open. ConquerGiant
 * plays the death sound and the conquer animation, hides the labels and reports the giant to the
 * creature dictionary.
 */
using UnityEngine;
using PelbeLor.Library.Unity;

public class UIIntoDeeperDream : UIBase
{
	#region Constant
	private const string m_kGiantIdleAnimationName = "Giant_Idle";
	private const string m_kGiantConquerAnimationName = "Giant_Conquer";
	#endregion
	#region Variable
	private UI2DSprite m_giant;
	private UILabel m_lbName;
	private UILabel m_lbDesc;
	private UILabel m_lbContinue;
	private UIButton m_btConquer;
	private Animator m_giantAnimator;
	private bool m_isInitialized;
	#endregion
	#region Function
	public void Initialize()
	{
		m_giant = transform.FindChild("Giant").GetComponent<UI2DSprite>();
		m_giantAnimator = transform.FindChild("Giant").GetComponent<Animator>();

		m_lbContinue = transform.FindChild("LbContinue").GetComponent<UILabel>();
		m_lbContinue.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("taptoconquer");

		m_lbName = transform.FindChild("LbName").GetComponent<UILabel>();
		m_lbDesc = transform.FindChild("LbDesc").GetComponent<UILabel>();
		m_btConquer = transform.FindChild("BtConquer").GetComponent<UIButton>();
		m_isInitialized = true;
	}
	#region UIBase
	public void Open()
	{
		if(!m_isInitialized)
		{
			Initialize();
		}

		UpdateStatus();

		gameObject.SetActive(true);

		TMonoSingleton<DungeonManager>.Instance.Stop();

		m_btConquer.isEnabled = true;
	}
	public void UpdateStatus()
	{			
		m_giantAnimator.Play(m_kGiantIdleAnimationName);
		
		// For example, DreamLevel 3 shows giant_4 with the strings giant.4.name and giant.4.desc.
		// Level 10 or higher shows giant 11.
		int targetGiantId = TMonoSingleton<UserManager>.Instance.DreamLevel + 1;
		
		if(targetGiantId > 11)
		{
			targetGiantId = 11; // There's currently only 11
		}

		// Shown again here because ConquerGiant hides them.
		m_lbName.gameObject.SetActive(true);
		m_lbDesc.gameObject.SetActive(true);
		m_lbContinue.gameObject.SetActive(true);

		m_giant.sprite2D = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(ResourcePath.kCreaturePortraitPath + "giant_" + targetGiantId);
		m_giant.MakePixelPerfect();
		// Enlarged after MakePixelPerfect has sized the sprite to its native pixels.
		m_giant.transform.localScale = new Vector3(1.8f, 1.8f);
		m_lbName.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("giant." + targetGiantId + ".name");
		m_lbDesc.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("giant." + targetGiantId + ".desc");
	}
	public override void Close()
	{
		gameObject.SetActive(false);
		TMonoSingleton<DungeonManager>.Instance.Resume();
	}
	public override bool OnBackPressed()
	{	
		return false;
	}
	#endregion
	#region Logic
	#endregion
	#region GUI_Event
	public void OnClickBtConquer()
	{	
		TMonoSingleton<UIManager>.Instance.UIConquerPopUp.Open();
		
		// Disabled after one click; only Open enables it again.
		m_btConquer.isEnabled = false;
	}
	#endregion
	#region Animation_Event
	public void ConquerGiant()
	{
		// Does nothing while the screen is hidden.
		if(!gameObject.activeSelf)
		{
			return;
		}

		TMonoSingleton<SoundManager>.Instance.PlayFx(SoundFxType.kGiantDie);

		m_giantAnimator.Play(m_kGiantConquerAnimationName);

		m_lbName.gameObject.SetActive(false);
		m_lbDesc.gameObject.SetActive(false);
		m_lbContinue.gameObject.SetActive(false);

		int giantId = TMonoSingleton<UserManager>.Instance.DreamLevel + 1;

		// Beyond the last giant the sound, the animation and the label hiding still happen, but no
		// discovery is reported.
		if(giantId > 11) // Stop after last giant
		{
			return;
		}

		// Giants use creature dictionary ids 3000 + giant id, so giant 4 is 3004.
		TMonoSingleton<CreatureDictionaryManager>.Instance.NotifyCreatureDiscover(3000 + giantId);
	}
	#endregion
	#endregion
}
