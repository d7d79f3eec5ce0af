/*
 * Shows each tutorial's message only the first time it is asked for. The tutorial is marked clear
 * in the profile before the message is built, so a later call returns at once. The Message prefab
 * is then placed under the UI, given the string keyed "tutorial." plus the enum's number, and its
 * clip is played.
 */
using UnityEngine;
using PelbeLor.Library.Unity;

/// <summary>
/// Shows each tutorial's message once; the message removes itself at its clip's end.
/// </summary>
public class TutorialManager : TMonoSingleton<TutorialManager>
{
	private const string m_kMessageStateName = "Message";

	public void DoTutorial(TutorialType tutorial)
	{
		if (UserManager.Instance.IsTutorialClear(tutorial))
		{
			return;
		}
		UserManager.Instance.AddClearTutorial(tutorial);

		GameObject message = (GameObject)Instantiate(ResourceManager.Instance.Load<GameObject>(ResourcePath.kUIPath + "Message"));
		message.transform.parent = UIManager.Instance.transform;
		message.GetComponent<UIMessage>().Initialize(LogicDataManager.Instance.StringBagStorage.GetString("tutorial." + (int)tutorial));
		message.GetComponent<Animator>().Play(m_kMessageStateName);
	}
}
