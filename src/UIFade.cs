/*
 * Runs a full-screen fade that raises a sprite's alpha from 0 to 1 over the in time and fires the
 * in callback. It then lowers the alpha back to 0 over the out time, fires the out callback and
 * deactivates itself. Update drives a three-state machine, so the object stays active for the
 * whole fade. DoFadeInOut restarts the sequence from the fade-in.
 */
using UnityEngine;
using PelbeLor;

public class UIFade : MonoBehaviour
{
	UI2DSprite m_fade;

	bool m_isInitialized;

	public enum State
	{
		kInvalid = 0,
		kIdle,
		kFadeIn,
		kFadeOut,
	}

	float	m_inTime;
	VoidCallback m_inCallback;
	float	m_outTime;
	VoidCallback m_outCallback;

	float m_updateTime;
	State m_state;

	public void Initialize()
	{
		m_state = State.kIdle;
		m_fade = transform.FindChild( "Fade" ).GetComponent<UI2DSprite>();
		m_isInitialized = true;
	}

	public void DoFadeInOut( Color fadeColor, float inTime, VoidCallback inCallback, float outTime, VoidCallback outCallback )
	{
		if( m_isInitialized == false ) 
			Initialize();

		m_inTime		= inTime;
		m_inCallback	= inCallback;
		m_outTime		= outTime;
		m_outCallback	= outCallback;

		m_fade.color = fadeColor;

		changeState( State.kFadeIn );
	}

	/// <summary>
	/// Entering either fade phase resets the timer and sets its start alpha; entering idle
	/// deactivates the object, which also stops Update.
	/// </summary>
	void changeState( State state )
	{
		switch( state )
		{
		case State.kFadeIn:
			gameObject.SetActive( true );
			m_fade.alpha	 = 0.0f;
			m_updateTime	= 0.0f;
			break;
		case State.kFadeOut:
			m_fade.alpha	 = 1.0f;
			m_updateTime	= 0.0f;
			break;
		case State.kIdle:
			gameObject.SetActive( false );
			break;
		};

		m_state = state;
	}

	void Update()
	{
		switch( m_state )
		{
		case State.kFadeIn:	
			m_updateTime += Time.deltaTime;
			// Equals m_updateTime / m_inTime: with an in time of 0.5 and 0.25 elapsed, alpha is
			// 0.5.
			m_fade.alpha = 1.0f - ( m_inTime - m_updateTime ) / m_inTime;

			// The in callback runs while the screen is fully covered, just before the fade-out
			// starts.
			if( m_updateTime > m_inTime )
			{
				if( m_inCallback != null )
					m_inCallback();

				changeState( State.kFadeOut );
			}
			break;
		case State.kFadeOut:
			m_updateTime += Time.deltaTime;
			// Falls from 1 toward 0: with an out time of 1.0 and 0.25 elapsed, alpha is 0.75.
			m_fade.alpha = ( m_outTime - m_updateTime ) / m_outTime;

			if( m_updateTime > m_outTime )
			{
				if( m_outCallback != null )
					m_outCallback();

				changeState( State.kIdle );
			}
			break;
		};	
	}
}
