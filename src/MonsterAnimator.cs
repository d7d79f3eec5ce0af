/*
 * Calling OnDisappear asks the DungeonManager singleton to create a new monster.
 */
using UnityEngine;
using PelbeLor.Library.Unity;

public class MonsterAnimator: MonoBehaviour {
	public void OnDisappear(){
		DungeonManager.Instance.CreateMonster();
	}
}
