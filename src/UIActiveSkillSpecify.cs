/*
 * Popup describing one active skill: its name, description, icon and the creature that unlocks it.
 * Open stores the skill id, looks up the label references on first use, fills them through
 * UpdateStatus, and shows the popup with a bottom-centre banner ad. Close hides both the popup and
 * the banner.
 */
using UnityEngine;
using PelbeLor;
using PelbeLor.Library.Unity;
using PelbeLor.Library.Data;

public class UIActiveSkillSpecify : UIBase {
	
	private UI2DSprite m_icon;
	private UILabel m_lbName;
	private UILabel m_lbDesc;
	private UILabel m_lbRequire;
	
	/// <summary>
	/// Set by Open before UpdateStatus reads it.
	/// </summary>
	private int m_activeSkillId;
	
	private BigInteger m_price;
	
	private bool m_isInitialized;
	
	public void Intialize(){
		m_icon 			= transform.FindChild("BgIcon/Icon").GetComponent<UI2DSprite>();
		m_lbName 		= transform.FindChild("LbName").GetComponent<UILabel>();
		m_lbDesc 		= transform.FindChild("PanelDesc/LbDesc").GetComponent<UILabel>();
		m_lbRequire 	= transform.FindChild("PanelDesc/LbRequire").GetComponent<UILabel>();
		
		m_isInitialized = true;
	}
	
	public void UpdateStatus(){
		ActiveSkillData activeSkillData = LogicDataManager.Instance.ActiveSkillDataStorage.ActiveSkillDataDict[m_activeSkillId];
		
		m_lbName.text = LogicDataManager.Instance.StringBagStorage.GetString(activeSkillData.name);		
		
		string desc = LogicDataManager.Instance.StringBagStorage.GetString(activeSkillData.desc);
		// The skill's unlockedWith value is used as a hero id, and that hero's creatureId selects
		// the creature whose name is shown. Each of the three lookups throws if its key is
		// missing.
		HeroData heroData = LogicDataManager.Instance.HeroDataStorage.HeroDataDict[activeSkillData.unlockedWith];
		CreatureData creatureData = LogicDataManager.Instance.CreatureDataStorage.CreatureDataDict[heroData.creatureId];
		
		m_lbDesc.text = desc;
		
		m_icon.sprite2D = ResourceManager.Instance.Load<Sprite>(ResourcePath.kSkillIconPath + activeSkillData.icon);
		m_icon.MakePixelPerfect();
		
		// Shows the localized "unlockedwith" text, a space, and then the creature's localized
		// name.
		m_lbRequire.text = LogicDataManager.Instance.StringBagStorage.GetString("unlockedwith") + " " +            LogicDataManager.Instance.StringBagStorage.GetString(creatureData.name);
	}
	
	public void Open(int activeSkillId ){
		if(!m_isInitialized) Intialize();
		
		m_activeSkillId = activeSkillId;
		
		UpdateStatus();
		
		gameObject.SetActive(true);

		TMonoSingleton<SPASAdManager>.Instance.ShowAdMobBanner(TextAnchor.LowerCenter);
	}
	
	public override void Close(){
		gameObject.SetActive(false);
		TMonoSingleton<SPASAdManager>.Instance.HideAdMobBanner();
	}
	
	public void OnClickBtClose(){
		Close();
	}
}
