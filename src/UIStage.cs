/*
 * Shows a sliding row of seven stage buttons centred on the current stage, with arrow buttons that
 * ask DungeonManager to step one stage. Initialize collects and prepares the buttons and must run
 * before SetCurrentStage or UpdateStatus.
 */
using UnityEngine;
using System.Collections.Generic;
using PelbeLor.Library.Unity;

public class UIStage : MonoBehaviour 
{
	private List<UIStageButton> m_stageButtonList;
	
	private int m_stageIndex;
	
	private UIButton m_btLeft;
	private UIButton m_btRight;
	
		
	public void Initialize()
	{
		m_stageButtonList = new List<UIStageButton>();
		m_stageButtonList.Add(transform.FindChild("Stage1").GetComponent<UIStageButton>());
		m_stageButtonList.Add(transform.FindChild("Stage2").GetComponent<UIStageButton>());
		m_stageButtonList.Add(transform.FindChild("Stage3").GetComponent<UIStageButton>());
		m_stageButtonList.Add(transform.FindChild("Stage4").GetComponent<UIStageButton>());
		m_stageButtonList.Add(transform.FindChild("Stage5").GetComponent<UIStageButton>());
		m_stageButtonList.Add(transform.FindChild("Stage6").GetComponent<UIStageButton>());
		m_stageButtonList.Add(transform.FindChild("Stage7").GetComponent<UIStageButton>());
		
		foreach(UIStageButton uiStageButton in m_stageButtonList)
		{
			// Each button caches its label here, before UpdateStatus sets StageIndex, which writes
			// to that label.
			uiStageButton.Intialize();
		}
		
		m_btLeft = transform.FindChild("Left/BtLeft").GetComponent<UIButton>();
		m_btRight = transform.FindChild("Right/BtRight").GetComponent<UIButton>();
		
		SetCurrentStage(TMonoSingleton<UserManager>.Instance.CurrentStage);
	}
	
	public void SetCurrentStage(int stage)
	{
		m_stageIndex = stage;
		
		UpdateStatus();
	}
	
	public void UpdateStatus()
	{
		// Count / 2 is 3, so the first button gets the current stage minus 3; for stage 5 the
		// buttons show 2 to 8.
		int stageIndex = m_stageIndex - m_stageButtonList.Count / 2;
		
		foreach (UIStageButton uiStageButton in m_stageButtonList)
		{
			uiStageButton.StageIndex = stageIndex;	
			
			// Buttons below 1 or past UserManager's Stage are hidden; with a Stage of 6, the slots
			// for 7 and 8 are hidden.
			uiStageButton.gameObject.SetActive(stageIndex >= 1 && stageIndex <= TMonoSingleton<UserManager>.Instance.Stage);
			
			stageIndex++;
		}
		
		m_btLeft.isEnabled = m_stageIndex > 1;
		m_btRight.isEnabled = m_stageIndex < TMonoSingleton<UserManager>.Instance.Stage;
	}
	
	public void OnClickBtLeft()
	{
		// m_stageIndex is not changed here; it changes only through SetCurrentStage.
		TMonoSingleton<DungeonManager>.Instance.ChangeStage(m_stageIndex - 1);
	}
	
	public void OnClickBtRight()
	{
		TMonoSingleton<DungeonManager>.Instance.ChangeStage(m_stageIndex + 1);
	}
		
}
