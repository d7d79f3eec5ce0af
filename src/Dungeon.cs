/*
 * Runs the stage being played. Enter loads the stage data and spawns the first monster, Update
 * deals one DPS hit per elapsed second and counts down a boss's timer, and taps arrive through
 * OnClickMonster. Both kinds of hit go through damage, which clamps HP at zero and calls kill once
 * per monster. kill pays the reward, records the defeat and plays the death clip; the clip's end
 * event brings the next monster through CreateMonster.
 */
using UnityEngine;
using PelbeLor;
using PelbeLor.Library.Data;
using PelbeLor.Library.Unity;

/// <summary>
/// The stage being played: its monsters, the taps and DPS that hurt them, kills and the boss timer.
/// </summary>
public class Dungeon : MonoBehaviour
{
	#region Variable
	private const string m_kDeathStateName = "Die";

	private DungeonData m_data;
	private int m_stage;
	private int m_monsterIndex;
	private GameObject m_monster;
	private BigInteger m_hp;
	/// <summary>
	/// Stop sets this flag, which freezes DPS, the boss timer and taps while the stage itself stays
	/// loaded.
	/// </summary>
	private bool m_isStopped;
	/// <summary>
	/// This is set from the kill until the next monster spawns, so no extra damage, kills or
	/// timeouts can happen during the death clip.
	/// </summary>
	private bool m_isDying;
	private float m_dpsTime;
	private float m_timer;
	#endregion

	#region Function
	public void Enter(int stage)
	{
		m_stage = stage;
		m_data = LogicDataManager.Instance.DungeonDataStorage.DungeonDataDict[stage];
		m_monsterIndex = 0;
		m_dpsTime = 0.0f;
		m_timer = m_data.timeLimit;

		UIManager.Instance.UIDungeonStatus.UpdateStatus();
		UIManager.Instance.UIDungeonStatus.SetTimer(m_data.dungeonType == DungeonType.kBoss, m_timer);
		CreateMonster();
		GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// A normal stage cycles through its monsters; a boss stage shows its boss.
	/// </summary>
	public void CreateMonster()
	{
		if (m_monster != null)
		{
			Destroy(m_monster);
		}

		// The index keeps growing across kills and only Enter resets it, so with three monsters
		// the indexes run 0, 1, 2, 0, 1, and so on.
		int creatureId = m_data.dungeonType == DungeonType.kBoss ? m_data.bossId : m_data.monster[m_monsterIndex++ % m_data.monster.Count];
		CreatureData creatureData = LogicDataManager.Instance.CreatureDataStorage.CreatureDataDict[creatureId];
		m_monster = (GameObject)Instantiate(ResourceManager.Instance.Load<GameObject>(creatureData.icon));
		m_monster.transform.parent = transform;
		m_monster.AddComponent<MonsterAnimator>();
		m_monster.AddComponent<Animator>();
		// Every monster on a stage starts with the stage's full HP.
		m_hp = m_data.hp;
		m_isDying = false;

		UIManager.Instance.UIMonsterStatus.SetMonster(creatureId);
		UIManager.Instance.UIMonsterStatus.UpdateStatus(m_hp, m_data.hp);
		CreatureDictionaryManager.Instance.NotifyCreatureDiscover(CreatureDictionaryManager.Instance.GetCreatureDictionaryId(creatureId));
	}

	public void Stop()
	{
		m_isStopped = true;
	}

	public void Resume()
	{
		m_isStopped = false;
	}

	public void StopSound()
	{
		GetComponent<AudioSource>().Stop();
	}

	public DungeonType GetDungeonType()
	{
		return m_data.dungeonType;
	}

	public DungeonData GetData()
	{
		return m_data;
	}

	/// <summary>
	/// DPS hits once a second, and a boss's time runs down; a boss not killed in time sends play
	/// back a stage.
	/// </summary>
	private void Update()
	{
		if (m_isStopped || m_data == null)
		{
			return;
		}

		m_dpsTime += Time.deltaTime;
		if (m_dpsTime >= 1.0f)
		{
			// Subtracting one second instead of resetting to zero carries the leftover time: a
			// total of 1.05 s leaves 0.05 s toward the next hit.
			m_dpsTime -= 1.0f;
			damage(UserManager.Instance.Dps);
		}

		if (m_data.dungeonType == DungeonType.kBoss && !m_isDying)
		{
			m_timer -= Time.deltaTime;
			// The shown time is clamped so it never displays a negative value.
			UIManager.Instance.UIDungeonStatus.SetTimer(true, Mathf.Max(m_timer, 0.0f));
			if (m_timer <= 0.0f)
			{
				// Running out of time moves play back one stage.
				DungeonManager.Instance.ChangeStage(m_stage - 1);
			}
		}
	}

	private void damage(BigInteger damage)
	{
		if (m_isDying)
		{
			return;
		}

		m_hp -= damage;
		if (m_hp <= 0)
		{
			// HP is clamped so the status bar never shows a negative value.
			m_hp = 0;
			kill();
		}
		UIManager.Instance.UIMonsterStatus.UpdateStatus(m_hp, m_data.hp);
	}

	private void kill()
	{
		m_isDying = true;
		SoundManager.Instance.PlayFx(SoundFxType.kDead);
		UserManager.Instance.ChangeGold(m_data.rewardMoney);
		UserManager.Instance.AddDefeat(m_data.dungeonType);
		// The stage list is refreshed only when AddDungeonClearCount returns true.
		if (UserManager.Instance.AddDungeonClearCount(m_stage))
		{
			UIManager.Instance.Stage.UpdateStatus();
		}
		UIManager.Instance.Hero.UpdateStatus();
		UIManager.Instance.UIDungeonStatus.UpdateStatus();

		// The death clip's end event (MonsterAnimator.OnDisappear) brings the next monster.
		m_monster.GetComponent<Animator>().Play(m_kDeathStateName);

		// After a boss kill, when ShowEpisode returns false, the share offer may open and play
		// moves to the profile's Stage.
		if (m_data.dungeonType == DungeonType.kBoss && !EpisodeManager.Instance.ShowEpisode(m_stage))
		{
			if (ShareManager.Instance.IsBonusShareEnable())
			{
				UIManager.Instance.UIShare.Open(m_stage);
			}
			DungeonManager.Instance.ChangeStage(UserManager.Instance.Stage);
		}
	}
	#endregion

	#region GUI_Event
	public void OnClickMonster()
	{
		if (m_isStopped || m_isDying)
		{
			return;
		}

		// The tap is counted for the profile before its damage is applied.
		UserManager.Instance.AddTap();
		SoundManager.Instance.PlayFx(SoundFxType.kHit);
		damage(UserManager.Instance.TapDamage);
	}
	#endregion
}
