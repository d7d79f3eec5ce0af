/*
 * Drives one active skill button. Intialize loads the skill's data, or hides the button when its
 * id is 0. Every frame, Update calls UpdateCooldown, which either counts down the remaining
 * cooldown on the label or calls UpdateStatus. UpdateStatus switches the button to its active look
 * once ActiveSkillManager reports the skill activated, and shows or hides the cooldown panel. A
 * click either uses the skill or opens a popup, depending on the button's state.
 */
using UnityEngine;
using PelbeLor.Library.Unity;
using System;

/*! \brief Active Skill 각각의 버튼을 관리하는 UI Class
 *  \sa UIActiveSkill.cs 참고
 */
public class UIActiveSkillButton : MonoBehaviour {
	
	/// <summary>
	/// Icon that Refresh shows until the skill is activated again.
	/// </summary>
	private const string m_kUnlockIcon = "skillicon01";
	
	/// <summary>
	/// Copied into m_activeSkillId by Intialize. A value of 0 deactivates the button, which also
	/// stops Update from running.
	/// </summary>
	public int ActiveSkillId;
	
	private UI2DSprite m_icon;
	private GameObject m_panelCooldown;
	private UILabel m_lbCooldown;
	
	private int m_activeSkillId;
	private ActiveSkillData m_data;
	
	/// <summary>
	/// Stays false until ActiveSkillManager reports the skill activated. Only Refresh sets it back
	/// to false.
	/// </summary>
	private bool m_isActive=false;
	
	public void Intialize() {
		m_activeSkillId = ActiveSkillId;
		m_icon 			= transform.FindChild("Icon").GetComponent<UI2DSprite>();
		m_panelCooldown = transform.FindChild("PanelCooldown").gameObject;
		m_panelCooldown.SetActive(false);
		m_lbCooldown 	= transform.FindChild("PanelCooldown/LbCooldown").GetComponent<UILabel>();
		
		if (m_activeSkillId == 0 ){
			gameObject.SetActive(false);
			return;
		}
		
		m_data = LogicDataManager.Instance.ActiveSkillDataStorage.ActiveSkillDataDict[m_activeSkillId];
		m_isActive = false;
		UpdateStatus();
	}
	public void Refresh(){
		m_isActive = false;
		
		m_icon.sprite2D = ResourceManager.Instance.Load<Sprite>(ResourcePath.kSkillIconPath + m_kUnlockIcon);
		m_icon.MakePixelPerfect();
		
		m_panelCooldown.SetActive(false);
		
		UpdateStatus();
	}
	
	private void Update(){
		UpdateCooldown();
	}
	
	public void UpdateStatus(){
		// While the button is inactive, this asks ActiveSkillManager every frame and leaves the
		// cooldown panel unchanged.
		if(!m_isActive){
			if(ActiveSkillManager.Instance.IsActivatedSkill(m_activeSkillId)){
				activate();
			}
			else return;
		}
		
		if(!isInCooldown()){
			m_panelCooldown.SetActive(false);
		}
		else{
			m_panelCooldown.SetActive(true);
		}
	}
	
	public void UpdateCooldown(){
		if(!isInCooldown()){
			UpdateStatus();
		}
		else{
			// Remaining time until the cooldown ends. For example, 90 minutes has TotalHours 1.5
			// and shows "1h", 30 minutes shows "30m" and 45 seconds shows "45s". Exactly one hour
			// is not above 1, so it shows "60m".
			TimeSpan span = UserManager.Instance.GetActiveSkillCooldown(m_activeSkillId) - DateTime.UtcNow;
			
			if(span.TotalHours > 1){
				m_lbCooldown.text = ((int)span.TotalHours).ToString() + "h";
			}
			else if(span.TotalMinutes > 1){
				m_lbCooldown.text = ((int)span.TotalMinutes).ToString() + "m";
			}
			else{
				m_lbCooldown.text = ((int)span.TotalSeconds).ToString() + "s";
			}
		}
	}
	
	private void activate() {
		m_isActive = true;
		m_icon.sprite2D = ResourceManager.Instance.Load<Sprite>(ResourcePath.kSkillIconPath + m_data.icon);
		m_icon.MakePixelPerfect();
		
		// Enables the UIButton on this object once the skill becomes active.
		GetComponent<UIButton>().isEnabled = true;
	}
	
	/// <summary>
	/// An active skill that is not cooling down is used. An active skill that is cooling down opens
	/// the UIActiveSkillUnlock popup. Any other state opens the skill's description popup.
	/// </summary>
	public void OnClickBt(){
		if(m_isActive && !isInCooldown()) {
			ActiveSkillManager.Instance.UseSkill(m_activeSkillId);
			UpdateStatus();
		}
		else if (m_isActive && isInCooldown()){
			UIManager.Instance.UIActiveSkillUnlock.Open(m_activeSkillId);
		}
		else {
			UIManager.Instance.UIActiveSkillSpecify.Open(m_activeSkillId);
		}
	}
	
	/// <summary>
	/// The stored cooldown end is compared with the current UTC time.
	/// </summary>
	private bool isInCooldown(){
		return DateTime.UtcNow < UserManager.Instance.GetActiveSkillCooldown(m_activeSkillId);
	}
}
