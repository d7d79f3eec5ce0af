/*
 * A reusable popup with a title, a sprite and one action button, with a banner ad shown while it
 * is open. Open stores the callbacks for the action and close buttons.
 */
using UnityEngine;
using PelbeLor;
using PelbeLor.Library.Unity;

public class UISpritePopUp : UIBase
{	
	UILabel m_lbTitle;
	UILabel m_lbBtDo;
	
	UI2DSprite m_sprite;
	
	// Callback
	
	private VoidCallback m_doCallback;
	private VoidCallback m_closeCallback;
		
	bool m_isInitialized;
	
	public void Initialize()
	{				
		m_lbTitle = transform.FindChild("LbTitle").GetComponent<UILabel>();
		m_lbBtDo = transform.FindChild("BtDo/LbName").GetComponent<UILabel>();
		m_sprite = transform.FindChild("Sprite").GetComponent<UI2DSprite>();
		
		m_isInitialized = true;
	}
	
	public void Open(string title, Sprite sprite, string btName, VoidCallback doCallback = null, VoidCallback closeCallback = null)
	{
		if(!m_isInitialized)
		{
			Initialize();
		}
		
		m_lbTitle.text = title;
		m_lbBtDo.text = btName;
		m_sprite.sprite2D = sprite;
				
		// Each Open replaces both callbacks; a null callback means that button only closes the
		// popup.
		m_doCallback = doCallback;
		m_closeCallback = closeCallback;
		
		this.gameObject.SetActive(true);	
		
		TMonoSingleton<SPASAdManager>.Instance.ShowAdMobBanner(TextAnchor.LowerCenter);
	}
	
	public override void Close()
	{
		this.gameObject.SetActive(false);
		
		TMonoSingleton<SPASAdManager>.Instance.HideAdMobBanner();
	}
	
	public override bool OnBackPressed ()
	{			
		if(IsActive())
		{
			OnClickClose();
			
			return true;
		}
		
		return false;
	}
	
	public void OnClickClose()
	{
		Close();
		
		if(m_closeCallback != null)
		{
			m_closeCallback();
		}
	}
	
	public void OnClickBtDo()
	{
		// Closing before the callback means a callback that opens this popup again is not hidden
		// afterward.
		Close();
		
		if(m_doCallback != null)
		{
			m_doCallback();
		}
	}
}
