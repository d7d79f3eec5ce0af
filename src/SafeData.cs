/*
 * Converts the live UserProperty profile into a form the binary serializer accepts, and converts
 * it back. FromUserProperty copies each field of SafeUserProperty and turns the hero, dungeonClear
 * and activeSkillCooldown dictionaries into lists of Hero, DungeonClearData and
 * ActiveSkillCoolTimeData. ToUserProperty rebuilds those dictionaries from the lists. The int
 * lists are copied into new lists in both directions, so the snapshot and the profile do not share
 * those list instances. A field added to either class must be copied in both methods, or it will
 * not survive a save and load.
 */
using System;
using System.Collections.Generic;
using PelbeLor.Library.Data;

[Serializable]
public class SafeUserProperty {//Serialize을 위해 추가
	/// <summary>
	/// These initial values only matter for a fresh instance, because FromUserProperty overwrites
	/// every field.
	/// </summary>
	public int stage = 1;
	
	public List<Hero> hero = new List<Hero>();
	public List<int> achivement = new List<int>();
	public BigInteger gold = new BigInteger(0); //봉인석
	public BigInteger cash = new BigInteger(0); //보석
	
	public int currentStage = 1; //상점탭 이동 전 저장할 스테이지값 
	
	public List<DungeonClearData> dungeonClear = new List<DungeonClearData>();//던전 클리어 정보
	public List<ActiveSkillCoolTimeData> activeSkillCooldown = new List<ActiveSkillCoolTimeData>();//스킬 쿨다운, 끝나는 시간을 String으로 저장
	
	public int autoTapPerSecond;
	
	public float criticalProb = 0.1f;
	public float criticalCorrect = 500; //크리티컬 발생 시 증가하는 비용
	
	public List<int> episode = new List<int>();
	
	public BigInteger cumulativeGold = 0; // 누적 획득 골드
	public int cumulativeStageClear; // 누적 스테이지 클리어 - set
	public int cumulativeDefeatBoss; // 누적 보스 격파 - set
	public int cumulativeDefeatMonster; // 누적 몬스터 격파 - set
	public int cumulativeHeroLevelUp; // 누적 히어로 레벨 업 - set
	public int cumulativeHeroUpgrade; // 누적 히어로 각성 - set
	public int cumulativeReset; // 누적 리셋 -set
	public BigInteger cumulativeTap = 0; // 누적 탭 -set
	public int maxTapInSecond; // 초당 최대 탭 수 - 한번이라도 넘으면 여기에 기록하기
	
	public List<int> creatureDictionary = new List<int>(); //출현한 크리쳐 ID
	public List<int> tutorial = new List<int>();
		
	public int version = 0;

	
	/// <summary>
	/// Builds a new snapshot without modifying toConvert.
	/// </summary>
	public static SafeUserProperty FromUserProperty(UserProperty toConvert){
		
		SafeUserProperty convertSafe = new SafeUserProperty();
		
		convertSafe.stage = toConvert.stage;
		
		
		//Dictionary is not supported by the binaryserializer, 
		convertSafe.hero = new List<Hero>();
		// Only the values are kept and the int keys are dropped. ToUserProperty re-keys each hero
		// by its heroId, so a round trip keeps the keys only if each key equals its hero's heroId.
		foreach (KeyValuePair<int, Hero> pair in toConvert.hero){
			convertSafe.hero.Add (pair.Value);
		}
		
		convertSafe.achivement = new List<int>(toConvert.achivement);
		convertSafe.gold = toConvert.gold;
		convertSafe.cash = toConvert.cash;
		
		convertSafe.currentStage = toConvert.currentStage;
		
		//Dictionary is not supported by the binaryserializer, 
		convertSafe.dungeonClear = new List<DungeonClearData>();
		// Each key/value pair becomes a record, for example the entry 3 → 5 becomes dungeonId 3,
		// clearCount 5.
		foreach (KeyValuePair<int, int> pair in toConvert.dungeonClear){
			convertSafe.dungeonClear.Add (new DungeonClearData(pair.Key, pair.Value));
		}
		
		//Dictionary is not supported by the binaryserializer, 
		convertSafe.activeSkillCooldown = new List<ActiveSkillCoolTimeData>();
		// Each skill id is stored with its DateTime value, which UIActiveSkillButton compares
		// against DateTime.UtcNow as the cooldown end.
		foreach (KeyValuePair<int, DateTime> pair in toConvert.activeSkillCooldown){
			convertSafe.activeSkillCooldown.Add (new ActiveSkillCoolTimeData(pair.Key, pair.Value));
		}
		
		convertSafe.autoTapPerSecond = toConvert.autoTapPerSecond;
		convertSafe.criticalProb = toConvert.criticalProb;
		convertSafe.criticalCorrect = toConvert.criticalCorrect;
		convertSafe.episode = new List<int>(toConvert.episode);
		convertSafe.cumulativeGold = toConvert.cumulativeGold;
		
		convertSafe.cumulativeStageClear = toConvert.cumulativeStageClear;
		convertSafe.cumulativeDefeatBoss = toConvert.cumulativeDefeatBoss;
		convertSafe.cumulativeDefeatMonster = toConvert.cumulativeDefeatMonster;
		convertSafe.cumulativeHeroLevelUp = toConvert.cumulativeHeroLevelUp;
		convertSafe.cumulativeHeroUpgrade = toConvert.cumulativeHeroUpgrade;
		convertSafe.cumulativeReset = toConvert.cumulativeReset;
		convertSafe.cumulativeTap = toConvert.cumulativeTap;
		convertSafe.maxTapInSecond = toConvert.maxTapInSecond;
		convertSafe.creatureDictionary = new List<int> (toConvert.creatureDictionary);
		convertSafe.tutorial = new List<int> (toConvert.tutorial);
		
		convertSafe.version = toConvert.version;
		return convertSafe;
	}

	/// <summary>
	/// The inverse of FromUserProperty: the saved lists become the profile's dictionaries again.
	/// </summary>
	public UserProperty ToUserProperty(){
		
		// The loops below call Add on property.hero, dungeonClear and activeSkillCooldown without
		// creating them, so they rely on a fresh UserProperty already holding empty collections.
		UserProperty property = new UserProperty();
		
		property.stage = stage;
		foreach (Hero data in hero){
			// Two saved heroes with the same heroId would make this Add reject the duplicate key.
			// The same applies to duplicate dungeon or skill ids below.
			property.hero.Add (data.heroId, data);
		}
		property.achivement = new List<int>(achivement);
		property.gold = gold;
		property.cash = cash;
		property.currentStage = currentStage;
		foreach (DungeonClearData data in dungeonClear){
			property.dungeonClear.Add (data.dungeonId, data.clearCount);
		}
		foreach (ActiveSkillCoolTimeData data in activeSkillCooldown){
			property.activeSkillCooldown.Add (data.activeSkillId, data.cooltime);
		}
		property.autoTapPerSecond = autoTapPerSecond;
		property.criticalProb = criticalProb;
		property.criticalCorrect = criticalCorrect;
		property.episode = new List<int>(episode);
		property.cumulativeGold = cumulativeGold;
		property.cumulativeStageClear = cumulativeStageClear;
		property.cumulativeDefeatBoss = cumulativeDefeatBoss;
		property.cumulativeDefeatMonster = cumulativeDefeatMonster;
		property.cumulativeHeroLevelUp = cumulativeHeroLevelUp;
		property.cumulativeHeroUpgrade = cumulativeHeroUpgrade;
		property.cumulativeReset = cumulativeReset;
		property.cumulativeTap = cumulativeTap;
		property.maxTapInSecond = maxTapInSecond;
		property.creatureDictionary = new List<int> (creatureDictionary);
		property.tutorial = new List<int> (tutorial);
		property.version = version;
		return property;
	}

	
}


/// <summary>
/// Serializable pair of an active skill id and its cooldown end time. The constructor overwrites
/// the UtcNow initializer.
/// </summary>
[Serializable]
public class ActiveSkillCoolTimeData {
	
	public int activeSkillId;
	public DateTime cooltime = DateTime.UtcNow;
	public ActiveSkillCoolTimeData (int id, DateTime rcooltime) {
		activeSkillId = id;
		cooltime = rcooltime;
	}
}

/// <summary>
/// Serializable pair of a dungeon id and its clear count. The constructor replaces both default
/// values of 1.
/// </summary>
[Serializable]
public class DungeonClearData{
	public int dungeonId=1;
	public int clearCount=1;
	public DungeonClearData (int id, int count) {
		dungeonId = id;
		clearCount = count;
	}
}
