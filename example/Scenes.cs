// Stands for the scene and asset files, which are not written: what each scene holds, the inspector
// values the scripts read, and the clips' end events.
using UnityEngine;

public static class Scenes
{
	public const string kLoadingScene = "Loading";

	public static void Register()
	{
		// The end events of the "Die" and "Message" clips call OnDisappear and OnFinish; Dungeon
		// and TutorialManager play states with these names.
		Host.RegisterClipEndEvent("Die", "OnDisappear");
		Host.RegisterClipEndEvent("Message", "OnFinish");
		Host.RegisterScene(kLoadingScene, () => new GameObject("ScenePreloader").AddComponent<ScenePreloader>());
		Host.RegisterScene("GameScene", buildGameScene);
		Host.RegisterScene("PrefabTest", () => new GameObject("PrefabTest").AddComponent<PrefabTest>());
	}

	static void buildGameScene()
	{
		Transform ui = new GameObject("UIManager").AddComponent<UIManager>().transform;
		ui.gameObject.AddComponent<UIRootAdjustment>();
		// Indexes 0 to 2 fill the Left skill list and 3 to 4 fill the Right list; the button names
		// count from 1.
		int[] activeSkillIds = { 1, 2, 0, 0, 0 };
		for (int i = 0; i < activeSkillIds.Length; ++i)
		{
			string side = i < 3 ? "Left" : "Right";
			ui.FindChild("UIActiveSkill/" + side + "/SkillList/BtSkill" + (i + 1)).GetComponent<UIActiveSkillButton>().ActiveSkillId = activeSkillIds[i];
		}
		for (int star = 1; star <= 10; ++star)
		{
			// All ten achievement stars start hidden.
			ui.FindChild("UIAchivementSpecify/Icon/PanelStar/Star" + star).gameObject.SetActive(false);
		}
		ui.FindChild("UIActiveSkill/Right/SkillList/BtBuyGold").GetComponent<UIBuyGoldPurchaseButton>().purchaseId = "gold";
		foreach (string purchaseId in new[] { "cash1", "cash2", "cash3" })
		{
			ui.FindChild("UIShop/Bt" + purchaseId).GetComponent<UIPurchaseButton>().purchaseId = purchaseId;
		}
		// GameManager is added after the UI objects exist, so its Start finds them.
		new GameObject("GameManager").AddComponent<GameManager>();
	}
}
