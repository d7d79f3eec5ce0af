using UnityEngine;

public class PrefabTest : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Loads "caterpillar" from Resources, then puts it under this object at the local origin
		// with unit scale.
		GameObject monsterObj = Instantiate( Resources.Load<GameObject>("caterpillar")) as GameObject;
        monsterObj.transform.parent = transform;
        monsterObj.transform.localPosition = new Vector3(0,0,0);
        monsterObj.transform.localScale = new Vector3(1,1,1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
