/*
 * Loads the profile from user.dat under the persistent data path at startup, or starts a new one
 * with hero 1 at level 1, and keeps it in memory behind get and change methods. Each change to the
 * profile marks it dirty through SaveProperty(false), so many changes in one frame cost one write.
 * Changes to the achievement counters go through countChanged, which also rechecks achievements.
 * Dps and TapDamage are not part of the profile; UpdateDamage recomputes them from the owned
 * heroes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using PelbeLor.Library.Data;
using PelbeLor.Library.Unity;

/// <summary>
/// Holds the player's profile. Changes are saved on the next frame; SaveProperty(true) writes at
/// once.
/// </summary>
public class UserManager : TMonoSingleton<UserManager>
{
	#region Variable
	private const string m_kSaveFileName = "user.dat";

	private UserProperty m_property;
	private bool m_isDirty;
	private BigInteger m_dps;
	private BigInteger m_tapDamage;
	/// <summary>
	/// The one-second tap window and the taps in it are not saved. It starts at DateTime's default
	/// value, so the first tap after a start always opens a new window.
	/// </summary>
	private DateTime m_tapSecondStart;
	private int m_tapInSecond;
	#endregion

	#region Property
	public int Stage { get { return m_property.stage; } }
	public int CurrentStage { get { return m_property.currentStage; } }
	/// <summary>
	/// Each deeper dream is one reset of the run.
	/// </summary>
	public int DreamLevel { get { return m_property.cumulativeReset; } }
	public BigInteger Gold { get { return m_property.gold; } }
	public BigInteger Cash { get { return m_property.cash; } }
	/// <summary>
	/// A new list on each call, but it holds the profile's own Hero objects, so changing a hero
	/// through it changes the profile.
	/// </summary>
	public List<Hero> HeroList { get { return new List<Hero>(m_property.hero.Values); } }
	public BigInteger Dps { get { return m_dps; } }
	public BigInteger TapDamage { get { return m_tapDamage; } }
	private string savePath { get { return Path.Combine(Application.persistentDataPath, m_kSaveFileName); } }
	#endregion

	#region Function
	public override void Initialize()
	{
		if (File.Exists(savePath))
		{
			using (FileStream stream = File.OpenRead(savePath))
			{
				// The file holds a SafeUserProperty, which is turned into the working UserProperty
				// on load; SaveProperty writes the same form back.
				m_property = ((SafeUserProperty)new BinaryFormatter().Deserialize(stream)).ToUserProperty();
			}
		}
		else
		{
			m_property = new UserProperty();
			m_property.hero.Add(1, new Hero { heroId = 1, level = 1 });
		}
	}

	private void Update()
	{
		if (m_isDirty)
		{
			// The write clears the dirty mark, because SaveProperty(true) sets m_isDirty to false.
			SaveProperty(true);
		}
	}

	public void SaveProperty(bool immediately)
	{
		// With false, the profile is only marked for the next Update. With true, the mark is
		// cleared and the file is written now, which takes in any save still waiting.
		m_isDirty = !immediately;
		if (immediately)
		{
			// The folder may not exist before the first save; CreateDirectory does nothing when it
			// already exists.
			Directory.CreateDirectory(Application.persistentDataPath);
			using (FileStream stream = File.Create(savePath))
			{
				new BinaryFormatter().Serialize(stream, SafeUserProperty.FromUserProperty(m_property));
			}
		}
	}

	private void countChanged()
	{
		// Achievements are rechecked at once, while the file write waits for the next frame.
		SaveProperty(false);
		TMonoSingleton<AchivementManager>.Instance.UpdateAchivement();
	}
	#endregion

	#region Stage
	public void ChangeCurrentStage(int stage)
	{
		m_property.currentStage = stage;
		SaveProperty(false);
	}

	public int GetDungeonClearCount(int stage)
	{
		int count;
		// A stage never cleared counts as 0 clears.
		return m_property.dungeonClear.TryGetValue(stage, out count) ? count : 0;
	}

	public bool IsDungeonClear(int stage)
	{
		return GetDungeonClearCount(stage) >= TMonoSingleton<LogicDataManager>.Instance.DungeonDataStorage.DungeonDataDict[stage].clearCount;
	}

	/// <summary>
	/// Counts one more clear of the stage. The first time it reaches its clearCount, the next stage
	/// opens and true is returned.
	/// </summary>
	public bool AddDungeonClearCount(int stage)
	{
		m_property.dungeonClear[stage] = GetDungeonClearCount(stage) + 1;
		// Comparing with == makes this true only on the clear that reaches clearCount. With a
		// clearCount of 10, the 10th call returns true and the 11th returns false.
		bool isFirstClear = m_property.dungeonClear[stage] == TMonoSingleton<LogicDataManager>.Instance.DungeonDataStorage.DungeonDataDict[stage].clearCount;
		if (isFirstClear)
		{
			m_property.cumulativeStageClear++;
			// The open stage grows only when the cleared stage is the highest one open, and it
			// never goes past kGiantStage.
			if (stage == m_property.stage && stage < LogicConstants.kGiantStage)
			{
				m_property.stage++;
			}
		}
		countChanged();
		return isFirstClear;
	}

	/// <summary>
	/// One dream deeper: the run starts again at stage 1 with hero 1 alone, and cash, achievements,
	/// the dictionary, episodes, tutorials and counters stay.
	/// </summary>
	public void ResetDream()
	{
		m_property.stage = 1;
		m_property.currentStage = 1;
		m_property.gold = 0;
		m_property.hero.Clear();
		m_property.hero.Add(1, new Hero { heroId = 1, level = 1 });
		m_property.dungeonClear.Clear();
		// With no cooldowns stored, every active skill is ready again, because
		// GetActiveSkillCooldown gives MinValue.
		m_property.activeSkillCooldown.Clear();
		m_property.cumulativeReset++;
		// Dps and TapDamage are not recomputed here. The caller must call UpdateDamage afterwards,
		// as the conquer popup does after reinitializing the passives.
		countChanged();
	}
	#endregion

	#region Currency
	/// <summary>
	/// A gain also adds to the lifetime gold.
	/// </summary>
	public void ChangeGold(BigInteger amount)
	{
		m_property.gold += amount;
		// The amount is added with no floor, so callers check IsEnoughGold before spending. Only
		// gains count toward lifetime gold.
		if (amount > 0)
		{
			m_property.cumulativeGold += amount;
		}
		countChanged();
	}

	public void ChangeCash(BigInteger amount)
	{
		m_property.cash += amount;
		// Cash is not an achievement counter, so only the save is marked.
		SaveProperty(false);
	}

	public bool IsEnoughGold(BigInteger price)
	{
		return m_property.gold >= price;
	}

	public bool IsEnoughCash(BigInteger price)
	{
		return m_property.cash >= price;
	}
	#endregion

	#region Hero
	public Hero GetHero(int heroId)
	{
		// A hero not owned throws KeyNotFoundException; IsHeroExists or GetHeroLevel avoid that.
		return m_property.hero[heroId];
	}

	public bool IsHeroExists(int heroId)
	{
		return m_property.hero.ContainsKey(heroId);
	}

	public int GetHeroLevel(int heroId)
	{
		// Level 0 stands for a hero not owned.
		return IsHeroExists(heroId) ? GetHero(heroId).level : 0;
	}

	public void AddHero(int heroId, bool needUpdateDamage)
	{
		// Dictionary.Add throws if the hero is already owned.
		m_property.hero.Add(heroId, new Hero { heroId = heroId, level = 1 });
		// Passing false lets a caller make several changes and call UpdateDamage once at the end.
		if (needUpdateDamage)
		{
			UpdateDamage();
		}
		SaveProperty(false);
	}

	public void LevelUpHero(int heroId, bool needUpdateDamage)
	{
		GetHero(heroId).level++;
		m_property.cumulativeHeroLevelUp++;
		if (needUpdateDamage)
		{
			UpdateDamage();
		}
		countChanged();
	}

	/// <summary>
	/// Skill 0 stands for no skill and counts as owned.
	/// </summary>
	public bool IsSkillExist(int heroId, int skillId)
	{
		return skillId == 0 || (IsHeroExists(heroId) && GetHero(heroId).skill.Contains(skillId));
	}

	public void AddSkill(int heroId, int skillId, bool needUpdateDamage)
	{
		GetHero(heroId).skill.Add(skillId);
		m_property.cumulativeHeroUpgrade++;
		// The hero gets the skill before this lookup, so a skillId with no skill data throws after
		// the hero already holds it.
		TMonoSingleton<PassiveManager>.Instance.AddPassive(TMonoSingleton<LogicDataManager>.Instance.SkillDataStorage.SkillDataDict[skillId], needUpdateDamage);
		countChanged();
	}

	/// <summary>
	/// Dps is the DPS heroes' damage raised by the kIncreaseDps factor; TapDamage is the tap heroes'
	/// damage.
	/// </summary>
	public void UpdateDamage()
	{
		BigInteger dps = 0;
		BigInteger tapDamage = 0;
		foreach (Hero hero in m_property.hero.Values)
		{
			BigInteger damage = TMonoSingleton<FormulaManager>.Instance.CalculateHeroDamage(hero.heroId);
			// Every damage type other than kDPS counts as tap damage.
			if (TMonoSingleton<LogicDataManager>.Instance.HeroDataStorage.HeroDataDict[hero.heroId].damageType == DamageType.kDPS)
			{
				dps += damage;
			}
			else
			{
				tapDamage += damage;
			}
		}
		// The increase factor is a percentage: a factor of 150 gives 1.5, so a raw DPS of 1000
		// becomes 1500. Tap damage is not raised by it.
		m_dps = BigInteger.FloatMultiplication(dps, TMonoSingleton<PassiveManager>.Instance.CalculateIncreaseFactor(PassiveType.kIncreaseDps) / 100.0f);
		m_tapDamage = tapDamage;
	}
	#endregion

	#region Active Skill
	/// <summary>
	/// The time the skill's cooldown ends; MinValue when it has none.
	/// </summary>
	public DateTime GetActiveSkillCooldown(int activeSkillId)
	{
		DateTime cooldown;
		return m_property.activeSkillCooldown.TryGetValue(activeSkillId, out cooldown) ? cooldown : DateTime.MinValue;
	}

	public void SetActiveSkillCooldown(int activeSkillId, DateTime cooldown)
	{
		// Overwrites any earlier end time.
		m_property.activeSkillCooldown[activeSkillId] = cooldown;
		SaveProperty(false);
	}
	#endregion

	#region Episode and Tutorial
	public bool IsEpisodeClear(int episodeId)
	{
		return m_property.episode.Contains(episodeId);
	}

	public void AddClearEpisode(int episodeId)
	{
		// A duplicate id changes nothing and marks no save.
		if (!IsEpisodeClear(episodeId))
		{
			m_property.episode.Add(episodeId);
			SaveProperty(false);
		}
	}

	public bool IsTutorialClear(TutorialType tutorial)
	{
		return m_property.tutorial.Contains((int)tutorial);
	}

	public void AddClearTutorial(TutorialType tutorial)
	{
		m_property.tutorial.Add((int)tutorial);
		SaveProperty(false);
	}
	#endregion

	#region Achivement and Dictionary
	public bool IsAchivementClear(int achivementId)
	{
		return m_property.achivement.Contains(achivementId);
	}

	public int GetClearAchivementCount()
	{
		return m_property.achivement.Count;
	}

	public void AddClearAchivement(int achivementId)
	{
		m_property.achivement.Add(achivementId);
		SaveProperty(false);
	}

	public BigInteger GetAchivementValue(AchivementType achivementType)
	{
		switch (achivementType)
		{
			case AchivementType.kCumulativeGold: return m_property.cumulativeGold;
			case AchivementType.kCumulativeStageClear: return m_property.cumulativeStageClear;
			case AchivementType.kCumulativeDefeatBoss: return m_property.cumulativeDefeatBoss;
			case AchivementType.kCumulativeDefeatMonster: return m_property.cumulativeDefeatMonster;
			case AchivementType.kCumulativeHeroLevelUp: return m_property.cumulativeHeroLevelUp;
			case AchivementType.kCumulativeHeroUpgrade: return m_property.cumulativeHeroUpgrade;
			case AchivementType.kCumulativeReset: return m_property.cumulativeReset;
			case AchivementType.kCumulativeTap: return m_property.cumulativeTap;
			// Any type without its own case returns maxTapInSecond.
			default: return m_property.maxTapInSecond;
		}
	}

	public bool IsCreatureDictionaryExists(int creatureDictionaryId)
	{
		return m_property.creatureDictionary.Contains(creatureDictionaryId);
	}

	public void AddCreatureDictionary(int creatureDictionaryId)
	{
		m_property.creatureDictionary.Add(creatureDictionaryId);
		SaveProperty(false);
	}
	#endregion

	#region Counter
	/// <summary>
	/// Counts a tap, and the most taps made within one second.
	/// </summary>
	public void AddTap()
	{
		m_property.cumulativeTap += 1;
		// A window lasts one second from its first tap. Taps at 0.0, 0.4 and 0.9 s bring
		// m_tapInSecond to 3, and a tap at 1.2 s starts a new window at 1.
		if (DateTime.UtcNow >= m_tapSecondStart.AddSeconds(1))
		{
			m_tapSecondStart = DateTime.UtcNow;
			m_tapInSecond = 0;
		}
		m_tapInSecond++;
		// The saved maximum only ever rises.
		if (m_tapInSecond > m_property.maxTapInSecond)
		{
			m_property.maxTapInSecond = m_tapInSecond;
		}
		countChanged();
	}

	public void AddDefeat(DungeonType dungeonType)
	{
		// Every dungeon type other than kBoss counts as a monster defeat.
		if (dungeonType == DungeonType.kBoss)
		{
			m_property.cumulativeDefeatBoss++;
		}
		else
		{
			m_property.cumulativeDefeatMonster++;
		}
		countChanged();
	}
	#endregion
}
