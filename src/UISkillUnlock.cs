/*
 * Dialog for one hero skill. Open stores the hero and skill ids, binds widgets on first use, and
 * fills in the icon and a formatted description. When the hero lacks the skill, it also fills in
 * the price, the level requirement and the unlock button. Unlocking spends gold, records the
 * skill, refreshes the active skill, hero and active skill views, closes the dialog and may open a
 * follow-up panel.
 */
using UnityEngine;
using PelbeLor;
using PelbeLor.Library.Unity;
using PelbeLor.Library.Data;

public class UISkillUnlock : UIBase 
{
	#region Private Variables
	private UI2DSprite m_icon;
	private UILabel m_lbDesc;
	private UILabel m_lbRequire;
	private UILabel m_lbPrice;
	private UILabel m_lbUnlock;
	private UIButton m_btUnlock;
	private int m_heroId;
	private int m_skillId;
	private BigInteger m_price;
	private bool m_isInitialized;
	#endregion

	#region Public Functions
	public void Initialize()
	{
		m_icon = transform.FindChild("BgIcon/Icon").GetComponent<UI2DSprite>();
		m_lbDesc = transform.FindChild("PanelDesc/LbDesc").GetComponent<UILabel>();

		m_lbUnlock = transform.FindChild("BtUnlock/LbUnlock").GetComponent<UILabel>();
		m_lbPrice = transform.FindChild("BtUnlock/PanelPrice/LbPrice").GetComponent<UILabel>();
		m_btUnlock = transform.FindChild("BtUnlock").GetComponent<UIButton>();
		m_lbUnlock.text = LogicDataManager.Instance.StringBagStorage.GetString("unlock");

		m_lbRequire = transform.FindChild("PanelDesc/LbRequire").GetComponent<UILabel>();

		m_isInitialized =true;
	}

	public void UpdateStatus()
	{
		// UpdateStatus relies on m_heroId and m_skillId, which Open sets just before calling it.
		SkillData skillData = LogicDataManager.Instance.SkillDataStorage.SkillDataDict[m_skillId];
		string desc = LogicDataManager.Instance.StringBagStorage.GetString(skillData.desc);

		HeroData heroData = LogicDataManager.Instance.HeroDataStorage.HeroDataDict[m_heroId];
		CreatureData creatureData= LogicDataManager.Instance.CreatureDataStorage.CreatureDataDict[heroData.creatureId];
		// The description key picks the format arguments. Keys 1 and 3 take the hero's creature
		// name as {0} and the first passive factor as {1}. Key 2 treats the first passive target
		// as an active skill id and takes its name. Any other key takes the factor alone. Each
		// branch reads passiveComponent[0], so the skill needs at least one passive component.
		if("skill.desc.1" == skillData.desc || "skill.desc.3" == skillData.desc)
		{
			desc = string.Format(desc, LogicDataManager.Instance.StringBagStorage.GetString(creatureData.name),
			                     skillData.passiveComponent[0].factor.ToString());
		}
		else if("skill.desc.2" == skillData.desc)
		{
			ActiveSkillData activeSkillData = LogicDataManager.Instance.ActiveSkillDataStorage.ActiveSkillDataDict[skillData.passiveComponent[0].target];
			desc = string.Format(desc, LogicDataManager.Instance.StringBagStorage.GetString(activeSkillData.name));
		}
		else
		{
			desc = string.Format(desc, skillData.passiveComponent[0].factor.ToString());
		}
		m_lbDesc.text = desc;

		m_icon.sprite2D = ResourceManager.Instance.Load<Sprite>(ResourcePath.kSkillIconPath + skillData.icon);
		m_icon.MakePixelPerfect();

		//check skill exist
		if(TMonoSingleton<UserManager>.Instance.IsSkillExist(m_heroId, m_skillId))
		{
			// For an owned skill the button is hidden, and the price and requirement labels are
			// not rewritten.
			m_btUnlock.gameObject.SetActive(false);
		}
		else
		{
			m_btUnlock.gameObject.SetActive(true);
            SkillUnlockData skillUnlockData = LogicDataManager.Instance.HeroDataStorage
                                              .HeroDataDict[m_heroId].skill[m_skillId];
            
            m_price = skillUnlockData.price;
            m_lbPrice.text = m_price.ToString();

            m_lbRequire.text = LogicDataManager.Instance.StringBagStorage.GetString("requireslevel") + " : " + 
                              skillUnlockData.requiredLevel;
            // Both conditions must hold. With required level 10 and price 500, a level 12 hero
            // with 600 gold can unlock, while 450 gold leaves the button disabled.
            m_btUnlock.isEnabled = TMonoSingleton<UserManager>.Instance.GetHero(m_heroId).level >= skillUnlockData.requiredLevel && m_price <= TMonoSingleton<UserManager>.Instance.Gold;
        }
	}

	public void Open(int heroId, int skillId)
	{
		if(!m_isInitialized)
		{
			Initialize();
		}

        m_heroId = heroId;
		m_skillId = skillId;

		UpdateStatus();

		gameObject.SetActive(true);
		TMonoSingleton<SPASAdManager>.Instance.ShowAdMobBanner(TextAnchor.LowerCenter);
	}

	public override void Close()
	{
		gameObject.SetActive(false);
		TMonoSingleton<SPASAdManager>.Instance.HideAdMobBanner();
	}

	public void OnClickBtClose()
	{
		Close();
	}

	public void OnClickBtUnlock()
	{
		// Gold is checked again here, and with too little gold the click does nothing.
		if(TMonoSingleton<UserManager>.Instance.IsEnoughGold(m_price))
		{
			TMonoSingleton<UserManager>.Instance.ChangeGold(-m_price);
			TMonoSingleton<UserManager>.Instance.AddSkill(m_heroId, m_skillId, true);
			TMonoSingleton<ActiveSkillManager>.Instance.UpdateActiveSkill();
			TMonoSingleton<UIManager>.Instance.Hero.UpdateStatus();
			TMonoSingleton<UIManager>.Instance.ActiveSkill.UpdateStatus();
            Close();

            SkillData skillData = LogicDataManager.Instance.SkillDataStorage.SkillDataDict[m_skillId];
            // Closing comes first. Then, if the skill's first passive unlocks another skill, the
            // specify panel opens for that target id.
            if(skillData.passiveComponent[0].passiveType == PassiveType.kUnlockSkill)
            {
                TMonoSingleton<UIManager>.Instance.UIActiveSkillSpecify.Open(skillData.passiveComponent[0].target);
            }

			TMonoSingleton<SoundManager>.Instance.PlayFx(SoundFxType.kSkillUnlock);
		}
	}
	#endregion
}
