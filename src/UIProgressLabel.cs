/*
 * Reveals a label's text one character at a time from Update, like a typewriter, and calls the
 * callback once the whole string is shown. Intialize must run first, since it fetches the label
 * and sets the text to empty.
 */
using UnityEngine;
using PelbeLor;

public class UIProgressLabel : MonoBehaviour 
{
	#region Public Variables
    public float TypeTextTime = 0.1f;
	#endregion
	#region Private Variables
	private string m_text;
	private UILabel m_label;
	private VoidCallback m_callback;
	private int m_step;
	private float m_updateTime;
    #endregion

	#region Private Function
	private void Update()
	{
		if(IsFinish())
		{
			return;
		}

		m_updateTime += Time.deltaTime;
		// Leftover time is kept: frame deltas of 0.06 and 0.06 reach 0.12, which types one
		// character and keeps 0.02. At most one character appears per frame.
		if(m_updateTime > TypeTextTime)
		{
			m_updateTime -= TypeTextTime;
			TypeText();
		}
	}

	private void TypeText()
	{
		m_step ++;
		m_label.text = m_text.Substring(0, m_step);
		if(IsFinish() && m_callback != null)
		{
			m_callback();
		}
	}
	#endregion

	#region Public Functions
	public void Intialize()
	{
		m_label = GetComponent<UILabel>();
		SetText(string.Empty, null);
	}

    public void SetText(string text, VoidCallback callback)
    {
		m_text = text;
		m_callback = callback;
		m_step = 0;
		m_updateTime = 0.0f;
		m_label.text = string.Empty;
	}

	public void ForceFinish()
	{
		m_step = m_text.Length;
		m_label.text = m_text;
		if(m_callback != null)
		{
			m_callback();
		}
	}

	public bool IsFinish()
	{
		return m_text.Length == m_step;
	}
	#endregion
}
