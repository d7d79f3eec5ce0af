/*
 * Shows a confirmation pop-up with a caller-supplied title, message and action button label, and
 * keeps two callbacks that run after the pop-up hides. Opening shows a bottom banner ad and each
 * close hides it. While the pop-up is active, the back key takes the same path as the close
 * button.
 */
using UnityEngine;
using PelbeLor;

public class UIConfirmPopUp : UIBase
{
	UILabel m_lbTitle;
	UILabel m_lbMessage;
	UILabel m_lbBtDo;

	VoidCallback m_doCallback;
	VoidCallback m_closeCallback;

	bool m_isInitialized;

	public void Initialize()
	{
		m_lbTitle = transform.FindChild( "LbTitle" ).GetComponent<UILabel>();
		m_lbMessage = transform.FindChild( "LbMessage" ).GetComponent<UILabel>();
		m_lbBtDo = transform.FindChild( "BtDo/LbName" ).GetComponent<UILabel>();

		m_isInitialized = true;
	}

	/// <summary>
	/// Finds the labels on the first call if needed, so callers may skip Initialize. Callbacks are
	/// replaced on every open.
	/// </summary>
	public void Open( string title, string message, string btName, VoidCallback doCallback, VoidCallback closeCallback )
	{
		if( m_isInitialized == false )
			Initialize();

		m_lbTitle.text		= title;
		m_lbBtDo.text		= btName;
		m_lbMessage.text	= message;

		m_doCallback		= doCallback;
		m_closeCallback		= closeCallback;

		gameObject.SetActive( true );
		SPASAdManager.Instance.ShowAdMobBanner( TextAnchor.LowerCenter );
	}

	public override void Close()
	{
		gameObject.SetActive( false );
		SPASAdManager.Instance.HideAdMobBanner();
	}

	public override bool OnBackPressed()
	{
		if( IsActive() )
		{
			OnClickClose();

			return true;
		}

		return false;
	}

	/// <summary>
	/// Hides before invoking the callback, so a callback that reopens this pop-up is not undone by
	/// the close.
	/// </summary>
	public void OnClickClose()
	{
		Close();

		if( m_closeCallback != null )
			m_closeCallback();
	}

	/// <summary>
	/// A null callback is skipped, so the button can simply dismiss the pop-up.
	/// </summary>
	public void OnClickBtDo()
	{
		Close();

		if( m_doCallback != null )
			m_doCallback();
	}
}
