/*
 * Builds and runs the game-service panel. On first open it fills the title, the button icons and
 * the labels from the string bag and the resource loader, picking the iPhone set or the other set
 * by Application.platform. Open runs Initialize once, guarded by m_isIntialized. It then refreshes
 * the login label, shows the panel and a bottom-centred AdMob banner, and Close hides both. The
 * button handlers forward to GameServiceManager, and the login handler refreshes the label
 * straight after Login or Logout.
 */
using UnityEngine;
using PelbeLor;
using PelbeLor.Library.Unity;

public class UIGameService : UIBase
{
	#region Variable
	private UILabel m_lbBtLogInOut;
	/// <summary>
	/// Set at the end of Initialize, so Open builds the UI only on its first call.
	/// </summary>
	private bool m_isIntialized;
	#endregion
	#region Function
	public void Initialize()
	{
		// Cached because UpdateStatus rewrites this label on every open and every login click.
		m_lbBtLogInOut = transform.FindChild("BtLogInOut/LbName").GetComponent<UILabel>();

		// Platform specific UI
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
		
			transform.FindChild("LbTitle").GetComponent<UILabel>().text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("gamecenter");
			UI2DSprite loginIcon = transform.FindChild("BtLogInOut/Icon").GetComponent<UI2DSprite>();
			loginIcon.sprite2D = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(ResourcePath.kUISpritePath + "gamecenter");
			loginIcon.MakePixelPerfect();
			UI2DSprite leaderboardIcon = transform.FindChild("BtLeaderboard/Icon").GetComponent<UI2DSprite>();
			leaderboardIcon.sprite2D = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(ResourcePath.kUISpritePath + "gamecenter_leaderboard");
			leaderboardIcon.MakePixelPerfect();
			UI2DSprite achievementIcon = transform.FindChild("BtAcheievement/Icon").GetComponent<UI2DSprite>();
			achievementIcon.sprite2D = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(ResourcePath.kUISpritePath + "gamecenter_acheievement");
			achievementIcon.MakePixelPerfect();

			// On iPhone the login button is left disabled, so only the non-iPhone branch offers it
			// for clicks.
			transform.FindChild("BtLogInOut").GetComponent<UIButton>().isEnabled = false;
		}
		else
		{
			transform.FindChild("LbTitle").GetComponent<UILabel>().text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("googleplaygameservice");
			UI2DSprite loginIcon = transform.FindChild("BtLogInOut/Icon").GetComponent<UI2DSprite>();
			loginIcon.sprite2D = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(ResourcePath.kUISpritePath + "googleplay");
			loginIcon.MakePixelPerfect();
			UI2DSprite leaderboardIcon = transform.FindChild("BtLeaderboard/Icon").GetComponent<UI2DSprite>();
			leaderboardIcon.sprite2D = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(ResourcePath.kUISpritePath + "google_leaderboard");
			leaderboardIcon.MakePixelPerfect();
			UI2DSprite achievementIcon = transform.FindChild("BtAcheievement/Icon").GetComponent<UI2DSprite>();
			achievementIcon.sprite2D = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(ResourcePath.kUISpritePath + "google_acheivement");
			achievementIcon.MakePixelPerfect();
		}

		// These two labels are set the same way on both platforms; only the title and the icons
		// differ.
		transform.FindChild("BtAcheievement/LbName").GetComponent<UILabel>().text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("achievements");
		transform.FindChild("BtLeaderboard/LbName").GetComponent<UILabel>().text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("leaderboards");
		
		m_isIntialized = true;

	}
	#region UIBase
	public  void	Open()
	{
		if(!m_isIntialized)
		{
			Initialize();
		}

		// UpdateStatus writes to m_lbBtLogInOut, which Initialize fills, so it must come after the
		// guard above.
		UpdateStatus();
		gameObject.SetActive(true);

		TMonoSingleton<SPASAdManager>.Instance.ShowAdMobBanner(TextAnchor.LowerCenter);
	}
	public override void 	Close()
	{
		gameObject.SetActive(false);

		TMonoSingleton<SPASAdManager>.Instance.HideAdMobBanner();
	}
	#endregion
	#region Logic
	/// <summary>
	/// When not connected the label reads login. When connected it reads logout, except on iPhone,
	/// where the label keeps whatever text it already had.
	/// </summary>
	public void UpdateStatus()
	{
		if(!TMonoSingleton<GameServiceManager>.Instance.isConnected)
		{
			m_lbBtLogInOut.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("login");
		}
		else if(Application.platform != RuntimePlatform.IPhonePlayer)
		{
			m_lbBtLogInOut.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("logout");
		}
	}
	#endregion
	#region GUI_Event
	public void OnClickBtLogInOut()
	{
		if(!TMonoSingleton<GameServiceManager>.Instance.isConnected)
		{	
			TMonoSingleton<GameServiceManager>.Instance.Login();
		}
		else
		{
			TMonoSingleton<GameServiceManager>.Instance.Logout();
		}
		// Reads isConnected as it stands once Login or Logout has returned.
		UpdateStatus();
	}
	public void OnClickBtLeaderboard()
	{
		TMonoSingleton<GameServiceManager>.Instance.ShowLeaderBoardsUI();
	}
	public void OnClickBtAcheievement()
	{
		TMonoSingleton<GameServiceManager>.Instance.ShowAchivmentsUI();
	}
	#endregion
	#endregion
}
