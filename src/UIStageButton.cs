/*
 * A single stage button whose StageIndex setter also relabels it, and whose click asks
 * DungeonManager to change to that stage; Intialize must run before StageIndex is set.
 */
using UnityEngine;
using PelbeLor.Library.Unity;

public class UIStageButton : MonoBehaviour 
{
	int m_stage;
	
	UILabel m_lbStage;
		
	public int StageIndex
	{
		get
		{
			return m_stage;
		}
		set
		{
			m_stage = value;
	
			// The giant stage shows "G" only until DreamLevel reaches kMaxDreamLevel.
			if( TMonoSingleton<UserManager>.Instance.DreamLevel < LogicConstants.kMaxDreamLevel && m_stage == LogicConstants.kGiantStage )
			{
				m_lbStage.text = "G";	
			}
			else
			{
				m_lbStage.text = m_stage.ToString();
			}
		}
	}
	
	public void Intialize()
	{
		m_lbStage = transform.FindChild("LbStage").GetComponent<UILabel>();
	}
	
	public void OnClickStage()
	{
		TMonoSingleton<DungeonManager>.Instance.ChangeStage(m_stage);
	}
	
}
