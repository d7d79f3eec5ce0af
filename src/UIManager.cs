/*
 * Looks up each screen by its child path under this object and exposes it as a property. Every
 * screen that derives from UIBase also goes into m_popUpList and starts hidden, and then the
 * panels that stay on screen are initialized. Update watches the Escape key and walks the shown
 * screens of that list, ordered by GetDepth and then by lookup order, until one takes the key.
 * Other code reaches the screens through the singleton, e.g. UIManager.Instance.Hero.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using PelbeLor.Library.Unity;

/// <summary>
/// Finds every screen under the UI root, keeps the always shown parts initialized, and hands the back
/// key to the shown screens, deepest first; of one depth, the popups found after the screens they open
/// over come first.
/// </summary>
public class UIManager : TMonoSingleton<UIManager>
{
	#region Property
	public UIHero Hero { get; private set; }
	public UIStage Stage { get; private set; }
	public UIActiveSkill ActiveSkill { get; private set; }
	public UIMainMenu MainMenu { get; private set; }
	public UIMonsterStatus UIMonsterStatus { get; private set; }
	public UIDungeonStatus UIDungeonStatus { get; private set; }
	public UIFade UIFade { get; private set; }
	public UIIntoDeeperDream UIIntoDeeperDream { get; private set; }
	public UIEpisode UIEpisode { get; private set; }
	public UIShare UIShare { get; private set; }
	public UIShop UIShop { get; private set; }
	public UIStatus UIStatus { get; private set; }
	public UIAchivement UIAchivement { get; private set; }
	public UICreatureDictionary UICreatureDictionary { get; private set; }
	public UISetting UISetting { get; private set; }
	public UIGameService UIGameService { get; private set; }
	public UIActiveSkillUnlock UIActiveSkillUnlock { get; private set; }
	public UIActiveSkillSpecify UIActiveSkillSpecify { get; private set; }
	public UIAchivementSpecify UIAchivementSpecify { get; private set; }
	public UICreatureDictionarySpecify UICreatureDictionarySpecify { get; private set; }
	public UISkillUnlock SkillUnlock { get; private set; }
	public UIConquerPopUp UIConquerPopUp { get; private set; }
	public UICredit UICredit { get; private set; }
	public UILanguage UILanguage { get; private set; }
	public UIExitPopUp UIExitPopUp { get; private set; }
	public UIFreeGold UIFreeGold { get; private set; }
	public UIConfirmPopUp UIConfirmPopUp { get; private set; }
	public UISpritePopUp UISpritePopUp { get; private set; }
	#endregion

	/// <summary>
	/// The UIBase screens in the order find met them; the back-key order among equal depths depends
	/// on it.
	/// </summary>
	private List<UIBase> m_popUpList;

	#region Function
	public override void Initialize()
	{
		m_popUpList = new List<UIBase>();

		Hero = find<UIHero>("UIHero");
		Stage = find<UIStage>("UIStage");
		ActiveSkill = find<UIActiveSkill>("UIActiveSkill");
		MainMenu = find<UIMainMenu>("UIMainMenu");
		UIMonsterStatus = find<UIMonsterStatus>("UIMonsterStatus");
		UIDungeonStatus = find<UIDungeonStatus>("UIDungeonStatus");
		UIFade = find<UIFade>("UIFade");
		// UIFade is hidden directly here, apart from the loop below, which hides the UIBase
		// screens.
		UIFade.gameObject.SetActive(false);
		UIIntoDeeperDream = find<UIIntoDeeperDream>("UIIntoDeeperDream");
		UIEpisode = find<UIEpisode>("UIEpisode");
		UIShare = find<UIShare>("UIShare");
		UIShop = find<UIShop>("UIShop");
		UIStatus = find<UIStatus>("UIStatus");
		UIAchivement = find<UIAchivement>("UIAchivement");
		UICreatureDictionary = find<UICreatureDictionary>("UICreatureDictionary");
		UISetting = find<UISetting>("UISetting");
		UIGameService = find<UIGameService>("UIGameService");
		UIActiveSkillUnlock = find<UIActiveSkillUnlock>("UIActiveSkillUnlock");
		UIActiveSkillSpecify = find<UIActiveSkillSpecify>("UIActiveSkillSpecify");
		UIAchivementSpecify = find<UIAchivementSpecify>("UIAchivementSpecify");
		UICreatureDictionarySpecify = find<UICreatureDictionarySpecify>("UICreatureDictionarySpecify");
		SkillUnlock = find<UISkillUnlock>("UISkillUnlock");
		UIConquerPopUp = find<UIConquerPopUp>("UIConquerPopUp");
		UICredit = find<UICredit>("UICredit");
		UILanguage = find<UILanguage>("UILanguage");
		UIExitPopUp = find<UIExitPopUp>("UIExitPopUp");
		UIFreeGold = find<UIFreeGold>("UIFreeGold");
		UIConfirmPopUp = find<UIConfirmPopUp>("UIConfirmPopUp");
		UISpritePopUp = find<UISpritePopUp>("UISpritePopUp");
		// The screens in the list start hidden and are shown later by their own calls.
		foreach (UIBase popUp in m_popUpList)
		{
			popUp.gameObject.SetActive(false);
		}

		// Set before Hero.Initialize, which runs on the next step.
		Hero.ItemHero = ResourceManager.Instance.Load<GameObject>(ResourcePath.kUIPath + "ItemHero");
		Hero.Initialize();
		Stage.Initialize();
		ActiveSkill.Initialize();
		MainMenu.Initialize();
		UIDungeonStatus.Intialize();
	}

	/// <summary>
	/// A missing child makes FindChild give null, and GetComponent on it throws
	/// NullReferenceException. Any component that is a UIBase is registered for the back key, so
	/// the order of find calls sets the order of m_popUpList.
	/// </summary>
	private T find<T>(string path) where T : Component
	{
		T ui = transform.FindChild(path).GetComponent<T>();
		if (ui is UIBase)
		{
			m_popUpList.Add(ui as UIBase);
		}
		return ui;
	}

	private void Update()
	{
		if (!Input.GetKeyDown(KeyCode.Escape))
		{
			return;
		}

		// Reverse puts the screen looked up last first, and the stable OrderByDescending keeps
		// that among equal depths. For example, with screens A then B looked up at depth 1 and C
		// at depth 2, the order is C, B, A. ToList takes a snapshot, so screens closing during the
		// walk do not change it.
		foreach (UIBase popUp in m_popUpList.Where(x => x.IsActive()).Reverse().OrderByDescending(x => x.GetDepth()).ToList())
		{
			// Only shown screens are in the list, so a screen using the base OnBackPressed always
			// takes the key. Only an override that returns false passes the key to the next
			// screen.
			if (popUp.OnBackPressed())
			{
				return;
			}
		}
		// When no shown screen takes the key, the exit popup opens.
		UIExitPopUp.Open();
	}

	public void ShowCashNotEnoughPopUp()
	{
		StringBagStorage storage = LogicDataManager.Instance.StringBagStorage;
		// Confirming opens the shop; there is no cancel callback.
		UIConfirmPopUp.Open(storage.GetString("cash.notenough.title"), storage.GetString("cash.notenough.message"), storage.GetString("shop"), UIShop.Open, null);
	}

	/// <summary>
	/// Rewrites the shown texts after a language change.
	/// </summary>
	public void UpdateText()
	{
		Hero.UpdateText();
		Hero.UpdateStat();
		UIDungeonStatus.UpdateText();
		UIMonsterStatus.UpdateText();
	}
	#endregion
}
