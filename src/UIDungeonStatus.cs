/*
 * Fills a dungeon status bar with the current dungeon's localized name, its clear progress and an
 * optional timer. Intialize must run before any other method, because the labels are found only
 * there and nothing initializes them lazily.
 */
using UnityEngine;

public class UIDungeonStatus : MonoBehaviour
{
	UILabel m_lbName;
	UILabel m_lbProgress;
	UILabel m_lbTimer;

	public void Intialize()
	{
		m_lbName = transform.FindChild( "LbName" ).GetComponent<UILabel>();
		m_lbProgress = transform.FindChild( "LbProgress" ).GetComponent<UILabel>();
		m_lbTimer = transform.FindChild( "LbTimer" ).GetComponent<UILabel>();
	}

	public void UpdateStatus()
	{
		int currentStage = UserManager.Instance.CurrentStage;
		DungeonData currentDungeonData = DungeonManager.Instance.getCurrentDungeonData();
		m_lbName.text = LogicDataManager.Instance.StringBagStorage.GetString( currentDungeonData.name );

		// Only normal dungeons show progress; every other type blanks the label.
		if( currentDungeonData.dungeonType == DungeonType.kNormal ) 
		{
			// If the required count is 5 and the user has cleared the current stage 3 times, the
			// label reads "3 / 5"; at 5 or more it shows the localized "clear" text followed by
			// "!".
			if( currentDungeonData.clearCount <= UserManager.Instance.GetDungeonClearCount( currentStage ) )
			{
				m_lbProgress.text = LogicDataManager.Instance.StringBagStorage.GetString( "clear" ) + "!";
			}
			else
			{
				m_lbProgress.text = UserManager.Instance.GetDungeonClearCount( currentStage ) + " / " + currentDungeonData.clearCount;
			}
		}
		else
		{
			m_lbProgress.text = string.Empty;
		}

	}

	/// <summary>
	/// Refreshes only the name through the string bag, leaving the progress and timer text
	/// untouched.
	/// </summary>
	public void UpdateText()
	{
		DungeonData currentDungeonData = DungeonManager.Instance.getCurrentDungeonData();
		m_lbName.text = LogicDataManager.Instance.StringBagStorage.GetString( currentDungeonData.name );
	}


	/// <summary>
	/// Shows or hides the timer label, formatted to two decimals: 3.14159 becomes "3.14s".
	/// </summary>
	public void SetTimer( bool enable, float time = 0.0f )
	{
		m_lbTimer.gameObject.SetActive( enable );
		// The text is set even when disabling, so a hidden label holds "0.00s" under the default
		// time.
		m_lbTimer.text = time.ToString("F2") + "s";
	}
}
