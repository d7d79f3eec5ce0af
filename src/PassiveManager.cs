/*
 * Keeps the list of active passive effects and combines their factors for a given passive type.
 * Initialize must run before Update or any query, because it creates the list and fills it from
 * each skill of every hero the user holds. Each frame, Update drops expired passives and, if any
 * were dropped, recomputes damage and refreshes the hero stat display.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using PelbeLor.Library.Unity;

public class PassiveManager : TMonoSingleton<PassiveManager>
{
	private List<IPassive> m_passiveList;
	
	public override void Initialize()
	{
		m_passiveList = new List<IPassive>();
		
		foreach (Hero hero in UserManager.Instance.HeroList)
		{
			foreach (int skillId in hero.skill)
			{
				SkillData skillData = LogicDataManager.Instance.SkillDataStorage.SkillDataDict[skillId];
				// Passing false skips the damage update for each skill while the list is being
				// loaded.
				AddPassive(skillData, false);
			}
		}
	}
	
	private void Update()
	{
		int prevCount = m_passiveList.Count;
		
		m_passiveList.RemoveAll(x => x.IsExpired() == true);
		
		// A change in count means something expired, so damage and stats are only recomputed when
		// needed.
		if (prevCount != m_passiveList.Count)
		{
			UserManager.Instance.UpdateDamage();
			UIManager.Instance.Hero.UpdateStat();
		}
	}
	
	public void AddPassive(SkillData skillData, bool needUpdateDamage = true)
	{
		addPassive(PassiveFactory.CreateBySkill(skillData), needUpdateDamage);
	}
	
	public void AddPassive(ActiveSkillData activeSkillData, bool needUpdateDamage = true)
	{
		addPassive(PassiveFactory.CreateByActiveSkill(activeSkillData), needUpdateDamage);
	}
	
	public void AddPassive(AchivementData achivementData, bool needUpdateDamage = true)
	{
		addPassive(PassiveFactory.CreateByAchivement(achivementData), needUpdateDamage);
	}
	
	private void addPassive(IPassive passive, bool needUpdateDamage = true)
	{
		m_passiveList.Add(passive);
		
		if (needUpdateDamage)
		{
			UserManager.Instance.UpdateDamage();
		}
	}
	
	public float CalculateFactor(PassiveType passiveType, int target = 0, bool isIdleState = false)
	{
		// Factors add up, so an empty list returns 0.
		float result = 0;
		
		List<PassiveData> passiveDataList = GetPassiveDataList(passiveType, target, isIdleState);
		foreach (PassiveData data in passiveDataList)
		{
			result += data.factor;
		}
		
		return result;
	}
	
	public float CalculateIncreaseFactor(PassiveType passiveType, int target = 0, bool isIdleState = false)
	{
		float result = 100;
		
		List<PassiveData> passiveDataList = GetPassiveDataList(passiveType, target, isIdleState);
		foreach (PassiveData data in passiveDataList)
		{
			// Factors compound as percentages, so factors 10 and 20 give 100 × 1.1 × 1.2 = 132,
			// and an empty list returns 100.
			result *= (data.factor + 100f) / 100f;
		}
		
		return result;
	}
	
	public List<PassiveData> GetPassiveDataList(PassiveType passiveType, bool isIdleState = false)
	{
		List<PassiveData> result = new List<PassiveData>();
		
		foreach (IPassive passive in m_passiveList)
		{
			// When idle is requested, time-limited passives are left out.
			if (isIdleState && passive.IsTimeLimit())
			{
				continue;
			}
			
			result.AddRange(passive.GetPassiveData(passiveType));
		}
		
		return result;
	}
	
	/// <summary>
	/// Same as the overload above, but the target is passed on to each passive's lookup.
	/// </summary>
	public List<PassiveData> GetPassiveDataList(PassiveType passiveType, int target, bool isIdleState = false)
	{
		List<PassiveData> result = new List<PassiveData>();
		
		foreach (IPassive passive in m_passiveList)
		{
			if (isIdleState && passive.IsTimeLimit())
			{
				continue;
			}
			
			result.AddRange(passive.GetPassiveData(passiveType, target));
		}
		
		return result;
	}
}
