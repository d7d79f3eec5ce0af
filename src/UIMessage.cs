/*
 * Shows the given text in its LbMessage label and destroys its own GameObject when OnFinish runs.
 */
using UnityEngine;

public class UIMessage : MonoBehaviour {

    public void Initialize(string message)
    {
        transform.FindChild("LbMessage").GetComponent<UILabel>().text = message;
	}

    public void OnFinish()
    {
        Destroy(gameObject);
    }
}
