/*
 * Holds a player's saved state as public fields with defaults: progress counters, int-keyed heroes
 * and clear counts, BigInteger currencies, and lists of int ids, with no behaviour of its own.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using PelbeLor.Library.Data;

[Serializable]
public class UserProperty
{
	/// <summary>
	/// Both stage and currentStage start at 1, not 0.
	/// </summary>
	public int stage = 1;

	public Dictionary<int, Hero> hero = new Dictionary<int, Hero>();
	public List<int> achivement = new List<int>();

	/// <summary>
	/// Assigned from the int literal 0, so BigInteger must convert implicitly from int.
	/// </summary>
	public BigInteger gold = 0;
	public BigInteger cash = 0;

	public int autoTapPerSecond;
	public int currentStage = 1;

	public int cumulativeStageClear;
	public int cumulativeDefeatBoss;
	public int cumulativeDefeatMonster;
	public int cumulativeHeroLevelUp;
	public int cumulativeHeroUpgrade;
	public int cumulativeReset;

	public Dictionary<int, int> dungeonClear = new Dictionary<int, int>();
	/// <summary>
	/// Stores a DateTime per int key rather than a remaining duration.
	/// </summary>
	public Dictionary<int, DateTime> activeSkillCooldown = new Dictionary<int, DateTime>();

	public int maxTapInSecond;
	public float criticalProb = 0.1f;
	public float criticalCorrect = 500f;

	public List<int> episode = new List<int>();
	public BigInteger cumulativeGold = 0;
	public BigInteger cumulativeTap = 0;
	public List<int> creatureDictionary = new List<int>();
	public List<int> tutorial = new List<int>();
	public int version;
}
