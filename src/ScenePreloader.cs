/*
 * On Start, loads GameScene asynchronously and yields once per frame until the load reports done.
 */
using UnityEngine;
using System.Collections;

public class ScenePreloader : MonoBehaviour {
	
	public IEnumerator StartLoad(string strSceneName) {
				
		AsyncOperation async = Application.LoadLevelAsync(strSceneName);
		
		// 로딩 완료까지 대기
		while (!async.isDone) {
			yield return true;
		}
	}
	
	void Start () {
		StartCoroutine("StartLoad", "GameScene");	
	}
	
}
