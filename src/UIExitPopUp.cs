/*
 * Exit confirmation pop-up whose title and button labels are looked up in the string bag on every
 * open. Yes saves user data and quits the application, while No only closes. It uses the middle
 * banner ad rather than the bottom one.
 */
using UnityEngine;
using PelbeLor;

public class UIExitPopUp : UIBase
{
	UILabel m_lbTitle;
	UILabel m_lbYes;
	UILabel m_lbNo;

	bool m_isInitilized;

	public void Initialize()
	{
		m_lbTitle = transform.FindChild( "LbTitle" ).GetComponent<UILabel>();
		m_lbYes = transform.FindChild( "BtYes/LbName" ).GetComponent<UILabel>();
		m_lbNo = transform.FindChild( "BtNo/LbName" ).GetComponent<UILabel>();

		m_isInitilized = true;
	}

	public void Open()
	{
		if( m_isInitilized == false )
			Initialize();

		// Text is refreshed on each open rather than once in Initialize, so string bag changes
		// since the last open appear.
		UpdateStatus();

		gameObject.SetActive( true );
		SPASAdManager.Instance.ShowAdMobMiddleBanner();
	}

	public override void Close()
	{
		gameObject.SetActive( false );
		SPASAdManager.Instance.HideAdMobMiddleBanner();
	}

	public void UpdateStatus()
	{
		m_lbTitle.text 	= LogicDataManager.Instance.StringBagStorage.GetString( "exit" );
		m_lbYes.text 	= LogicDataManager.Instance.StringBagStorage.GetString( "yes" );
		m_lbNo.text 	= LogicDataManager.Instance.StringBagStorage.GetString( "no" );
	}

	public void OnClickBtYes()
	{
		// The property save is called before Application.Quit is requested.
		UserManager.Instance.SaveProperty( true );
		Application.Quit();
	}

	public void OnClickBtNo()
	{
		Close();
	}
}
