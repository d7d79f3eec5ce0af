/*
 * Maps each SoundFxType to an AudioSource found under the scene object "Sound Root" and plays that
 * source on request. Initialize must run before PlayFx, because it builds the map, and it expects
 * Sound Root and each Fx child to exist in the scene.
 */
using UnityEngine;
using System.Collections.Generic;
using PelbeLor.Library.Unity;
using PelbeLor.Library.Data;

public class SoundManager : TMonoSingleton<SoundManager>{
	Dictionary<SoundFxType, AudioSource> m_fxMap;
	
	public override void Initialize(){
		Transform soundRoot = GameObject.Find("Sound Root").transform;
		
		m_fxMap = new Dictionary<SoundFxType, AudioSource>();
		// Paths are relative to Sound Root. If a child is missing, FindChild returns null and the
		// GetComponent call on it throws, which stops Initialize partway through.
		m_fxMap.Add(SoundFxType.kLevelUp, 			soundRoot.FindChild("Fx/LevelUpSound").GetComponent<AudioSource>());
		m_fxMap.Add(SoundFxType.kDead, 				soundRoot.FindChild("Fx/DeadSound").GetComponent<AudioSource>());
		m_fxMap.Add(SoundFxType.kHit, 				soundRoot.FindChild("Fx/HitSound").GetComponent<AudioSource>());
		m_fxMap.Add(SoundFxType.kSkillUnlock, 		soundRoot.FindChild("Fx/SkillUnlockSound").GetComponent<AudioSource>());
		m_fxMap.Add(SoundFxType.kGiantDie, 			soundRoot.FindChild("Fx/GiantDieSound").GetComponent<AudioSource>());
		
	}
	
	/*! \brief 효과음 Sound Object 실행. 만약 해당 SoundFxType에 해당하는 Object가 없다면 함수를 즉시 종료함.
	 */
	public void PlayFx(SoundFxType fxType){
		if(!m_fxMap.ContainsKey(fxType))
			return;
		m_fxMap[fxType].Play();
	}
}
