/*
 * Holds the five in-game active skill buttons, three on the left and two on the right, together
 * with the gold purchase button. Refresh and UpdateStatus are passed on to every skill button.
 * Initialize must run first, because it creates the button list that both of those methods
 * iterate.
 */
using UnityEngine;
using System.Collections.Generic;

/*! \brief In-Game 상에서 Left, Right에 표시되는 Active Skill을 관리하는 UI Class
 *  \sa UIContainer.cs 참고
 */
public class UIActiveSkill : MonoBehaviour {
	
	
	public void Initialize(){
		m_activeSkillButtonList = new List<UIActiveSkillButton>();
		m_activeSkillButtonList.Add(transform.FindChild("Left/SkillList/BtSkill1").GetComponent<UIActiveSkillButton>());
		m_activeSkillButtonList.Add(transform.FindChild("Left/SkillList/BtSkill2").GetComponent<UIActiveSkillButton>());
		m_activeSkillButtonList.Add(transform.FindChild("Left/SkillList/BtSkill3").GetComponent<UIActiveSkillButton>());
		m_activeSkillButtonList.Add(transform.FindChild("Right/SkillList/BtSkill4").GetComponent<UIActiveSkillButton>());
		m_activeSkillButtonList.Add(transform.FindChild("Right/SkillList/BtSkill5").GetComponent<UIActiveSkillButton>());	
		
		// The gold button is initialized here but kept outside the list, so Refresh and
		// UpdateStatus never reach it.
		m_btBuyGold = transform.FindChild("Right/SkillList/BtBuyGold").GetComponent<UIBuyGoldPurchaseButton>();
		m_btBuyGold.Initialize();
	
		foreach(UIActiveSkillButton btn in m_activeSkillButtonList){
			// Each button reads its own ActiveSkillId during initialization, and a button with id
			// 0 hides itself.
			btn.Intialize();
		}
	}
	
	public void Refresh(){
		foreach(UIActiveSkillButton btn in m_activeSkillButtonList){
			btn.Refresh();
		}
	}
	
	public void UpdateStatus(){
		foreach(UIActiveSkillButton btn in m_activeSkillButtonList){
			btn.UpdateStatus();
		}
	}
	
	private List<UIActiveSkillButton> m_activeSkillButtonList;
	private UIBuyGoldPurchaseButton m_btBuyGold;
}
