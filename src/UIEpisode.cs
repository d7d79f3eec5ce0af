/*
 * Plays a scripted episode as a sequence of dialogs, each with a speaker name, an optional left or
 * right portrait and a list of message keys shown one at a time. Two nested enumerators track the
 * position: the outer one over dialogs, the inner one over the current dialog's messages. A
 * continue tap first completes a partly shown message, then advances to the next message, the next
 * dialog, or, after the last one, marks the episode cleared and hides the panel. A top banner ad
 * shows while the episode runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using PelbeLor;

public class UIEpisode : UIBase
{
	UI2DSprite m_portraitLeft;
	UI2DSprite m_portraitRight;
	UIProgressLabel m_lbDialog;
	UILabel m_lbName;
	UILabel m_lbContinue;
	UIButton m_btContinue;

	int m_episodeId;

	/// <summary>
	/// Stays on the current dialog and is advanced in nextStep only after that dialog's messages
	/// run out.
	/// </summary>
	IEnumerator<DialogData> m_dialogEnumerator;
	IEnumerator<string> m_messageEnumerator;

	bool m_isIntialized;

	/// <summary>
	/// Earliest time a continue tap is accepted, set half a second after the episode opens.
	/// </summary>
	DateTime m_tapDelay;

	public void Intialize()
	{
		m_portraitRight = transform.FindChild( "PortraitRight" ).GetComponent<UI2DSprite>();
		m_portraitLeft = transform.FindChild( "PortraitLeft" ).GetComponent<UI2DSprite>();
		m_lbDialog = transform.FindChild( "LbDialog" ).GetComponent<UIProgressLabel>();
		m_lbDialog.Intialize();
		m_lbName = transform.FindChild( "LbName" ).GetComponent<UILabel>();
		m_lbContinue = transform.FindChild( "LbContinue" ).GetComponent<UILabel>();
		m_btContinue = transform.FindChild( "BtContinue" ).GetComponent<UIButton>();

		m_lbContinue.text = LogicDataManager.Instance.StringBagStorage.GetString( "taptocontinue" );

		m_isIntialized = true;
	}

	/// <summary>
	/// Does nothing; the panel hides only through ClearEpisode.
	/// </summary>
	public override void Close()
	{
	}

	/// <summary>
	/// Returns false even while showing, leaving the back key unhandled by this panel.
	/// </summary>
	public override bool OnBackPressed()
	{
		return false;
	}

	public void ShowEpisode( int episodeId )
	{
		if( m_isIntialized == false ) 
			Intialize();

		gameObject.SetActive( true );
		m_episodeId = episodeId;
		EpisodeData episodeData = LogicDataManager.Instance.EpisodeDataStorage.EpisodeDataDict[ episodeId ];
		// A fresh enumerator sits before the first element, so MoveNext must run before nextDialog
		// reads Current.
		m_dialogEnumerator = episodeData.dialog.GetEnumerator();
		m_dialogEnumerator.MoveNext();
		nextDialog();

		SPASAdManager.Instance.ShowAdMobBanner( TextAnchor.UpperCenter );
		m_tapDelay = DateTime.UtcNow.AddSeconds( 0.5f );
	}
	
	public void ClearEpisode()
	{
		gameObject.SetActive( false );
		EpisodeManager.Instance.ClearEpisode( m_episodeId );

		SPASAdManager.Instance.HideAdMobBanner();
	}

	/// <summary>
	/// Hides both portraits and the continue hint, then shows only the side the dialog names; any
	/// other position leaves both hidden.
	/// </summary>
	void nextDialog()
	{
		m_portraitRight.gameObject.SetActive( false );
		m_portraitLeft.gameObject.SetActive( false );
		m_lbContinue.gameObject.SetActive( false );

		DialogData dialogData = m_dialogEnumerator.Current;

		StringBagStorage storage = LogicDataManager.Instance.StringBagStorage;

		// set name
		m_lbName.text = storage.GetString( dialogData.name );

		// set portrait
		switch( dialogData.portraitPosition )
		{
		case DialogPortraitPosition.kLeft:
			m_portraitLeft.sprite2D = ResourceManager.Instance.Load<Sprite>( ResourcePath.kCreaturePortraitPath + dialogData.portrait );
			m_portraitLeft.gameObject.SetActive( true );
			break;
		case DialogPortraitPosition.kRight:
			m_portraitRight.sprite2D = ResourceManager.Instance.Load<Sprite>( ResourcePath.kCreaturePortraitPath + dialogData.portrait );
			m_portraitRight.gameObject.SetActive( true );
			break;
		};

		// set message
		m_messageEnumerator = dialogData.dialog.GetEnumerator();
		m_messageEnumerator.MoveNext();
		nextMessage();
	}

	void nextMessage()
	{
		m_lbContinue.gameObject.SetActive( false );

		// Passes OnMessageComplete as the completion callback, which reveals the continue hint
		// only once the message is done.
		m_lbDialog.SetText( LogicDataManager.Instance.StringBagStorage.GetString( m_messageEnumerator.Current ), OnMessageComplete );
	}

	/// <summary>
	/// Advances the inner enumerator first and moves the outer one only when messages are
	/// exhausted. With two dialogs of two messages each, the fourth tap on a finished message
	/// clears the episode.
	/// </summary>
	void nextStep()
	{
		if( m_messageEnumerator.MoveNext() == false )
		{
			if( m_dialogEnumerator.MoveNext() == false )
			{
				ClearEpisode();
			}
			else
			{
				nextDialog();
			}
		}
		else
		{
			nextMessage();
		}
	}

	public void OnMessageComplete()
	{
		m_lbContinue.gameObject.SetActive( true );
	}

	public void OnClickBtContinue()
	{
		// Taps before the delay are dropped entirely.
		if( DateTime.UtcNow < m_tapDelay )
			return;

		// A tap on an unfinished message only completes it; only a tap on a finished message
		// advances.
		if( m_lbDialog.IsFinish() == true )
		{
			nextStep();
		}
		else
		{
			m_lbDialog.ForceFinish();
		}
	}
}
