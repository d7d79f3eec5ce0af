using System;
using System.Collections.Generic;
using PelbeLor.Library.Unity;

/// <summary>
/// Knows which active skills the owned heroes' skills unlock, and uses them.
/// </summary>
public class ActiveSkillManager : TMonoSingleton<ActiveSkillManager>
{
	private HashSet<int> m_activatedSkillSet;

	public override void Initialize()
	{
		UpdateActiveSkill();
	}

	/// <summary>
	/// Rereads the kUnlockSkill passives after a skill was unlocked or the heroes were reset.
	/// </summary>
	public void UpdateActiveSkill()
	{
		m_activatedSkillSet = new HashSet<int>();
		foreach (PassiveData data in PassiveManager.Instance.GetPassiveDataList(PassiveType.kUnlockSkill))
		{
			m_activatedSkillSet.Add(data.target);
		}
	}

	public bool IsActivatedSkill(int activeSkillId)
	{
		return m_activatedSkillSet.Contains(activeSkillId);
	}

	/// <summary>
	/// The skill's passive holds for its duration; its cooldown end is kept in the profile.
	/// </summary>
	public void UseSkill(int activeSkillId)
	{
		ActiveSkillData data = LogicDataManager.Instance.ActiveSkillDataStorage.ActiveSkillDataDict[activeSkillId];
		PassiveManager.Instance.AddPassive(data);
		UserManager.Instance.SetActiveSkillCooldown(activeSkillId, DateTime.UtcNow.AddSeconds(data.cooldown));
		UIManager.Instance.Hero.UpdateStat();
	}
}
