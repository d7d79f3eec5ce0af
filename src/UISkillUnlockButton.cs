/*
 * Drives one skill slot button for a hero. UpdateStatus picks an owned, unlockable, level-locked
 * or hidden state from the user's skills and the hero's level, and a click opens the skill unlock
 * window for the slot.
 */
using UnityEngine;
using PelbeLor;
using PelbeLor.Library;
using PelbeLor.Library.Unity;

public class UISkillUnlockButton : MonoBehaviour 
{
	private const string m_kUnlockIcon = "skillicon01";
	
	private UI2DSprite m_icon;

	int m_heroId;
	int m_skillId;
		
	GameObject m_panelUnlcokEnabled;
		
	/// <summary>
	/// Caches the child widgets, then refreshes with the ids that SetSkill stored; before SetSkill
	/// both ids are zero, so the button hides itself.
	/// </summary>
	public void Intialize(int heroId, int skillId)
	{
		m_icon = transform.FindChild("Icon").GetComponent<UI2DSprite>();
		m_panelUnlcokEnabled = transform.FindChild("PanelUnlockEnabled").gameObject;
		UpdateStatus();
	}
	
	public void SetSkill(int heroId, int skillId)
	{
		m_heroId = heroId;
		m_skillId = skillId;
		UpdateStatus();
	}
	
	public void UpdateStatus()
	{
		// A skill id of zero marks an empty slot.
		if (m_skillId == 0)
		{
			this.gameObject.SetActive(false);
			return;
		}
		
		HeroData heroData = LogicDataManager.Instance.HeroDataStorage.HeroDataDict [m_heroId];				
		SkillUnlockData skillUnlockData = heroData.skill[m_skillId];
		
		if (TMonoSingleton<UserManager>.Instance.IsSkillExist(m_heroId, m_skillId))
		{
			// Unlocked Skill
			SkillData skillData = LogicDataManager.Instance.SkillDataStorage.SkillDataDict[m_skillId];
			m_icon.sprite2D = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(ResourcePath.kSkillIconPath + skillData.icon);
			m_icon.MakePixelPerfect();
			
			m_panelUnlcokEnabled.SetActive(false);
			
		}
		else if (TMonoSingleton<UserManager>.Instance.IsSkillExist(m_heroId, skillUnlockData.requiredSkill))
		{
			// required skill is unlocked
			if (TMonoSingleton<UserManager>.Instance.GetHeroLevel(m_heroId) >= skillUnlockData.requiredLevel)
			{
				// Unlockable case: the required skill is owned and the hero level is at least
				// requiredLevel, for example 10 against 10, so the real icon and the unlock panel
				// show.
				SkillData skillData = LogicDataManager.Instance.SkillDataStorage.SkillDataDict[m_skillId];
				m_icon.sprite2D = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(ResourcePath.kSkillIconPath + skillData.icon);
				m_icon.MakePixelPerfect();
								
				this.GetComponent<UIButton>().isEnabled = true;	
				
				m_panelUnlcokEnabled.SetActive(true);
			}
			else
			{
				// Level too low, say 9 against 10: a placeholder icon shows and the unlock panel
				// stays hidden, but the button still opens the unlock window.
				m_icon.sprite2D = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(ResourcePath.kSkillIconPath + m_kUnlockIcon);
				m_icon.MakePixelPerfect();
												
				this.GetComponent<UIButton>().isEnabled = true;	
				m_panelUnlcokEnabled.SetActive(false);
			}
		}
		else
		{
			// Neither the skill nor its required skill is owned, so the slot is hidden.
			this.gameObject.SetActive(false);
			return;
		}
		
		this.gameObject.SetActive(true);		
	}
	
	public void OnClickBt()
	{
		TMonoSingleton<UIManager>.Instance.SkillUnlock.Open(m_heroId, m_skillId);
	}
}
