/*
 * Drives one row of a hero list. It caches its child widgets, fills in the name and icon from
 * static data, and then decides what the row's single action button does. UpdateStatus reads the
 * player's hero, level, skills and stage to pick a State and a price in m_price. UpdatePrice
 * enables the button from that pair, and OnClickBtLevelUp acts on the same pair. Initialize must
 * run first, because every other method uses the widgets and m_heroId that it sets.
 */
using UnityEngine;
using System.Collections.Generic;
using PelbeLor.Library.Unity;
using PelbeLor.Library.Data;

public class UIItemHero : MonoBehaviour {
    
    /// <summary>
    /// Action the button currently performs. UpdateStatus sets it, and UpdatePrice and
    /// OnClickBtLevelUp read it. kMax means no action, because the button is hidden.
    /// </summary>
    public enum State
    {
        kInvalid,
        kUnlock,
        kChocoUnlock,
        kLevelUp,
        kSkillUnlock,
        kMax,
    }
    
    private UI2DSprite m_iconHero;
    private UILabel m_lbName;
    private UILabel m_lbDamage;
    private UILabel m_lbType;
    private UILabel m_lbLevel;
    private UILabel m_lbBtLevel;
    private UILabel m_lbCost;
    private GameObject m_panelLevel;
    private UIButton m_btLevelUp;
    private UI2DSprite m_iconCurrency;

    private int m_heroId;

    /// <summary>
    /// Results of the last UpdateStatus. m_price is what the button's action costs, in gold or, for
    /// kChocoUnlock, in cash. m_skillId only matters in kSkillUnlock.
    /// </summary>
    private BigInteger m_damage;
    private BigInteger m_price;
    private int m_skillId;

    private List<UISkillUnlockButton> m_skillButtonList;

    private State m_state;

    public int HeroId
    {
        get
        {
            return m_heroId;
        }
    }

    /// <summary>
    /// Looks up every widget by child path, so the prefab hierarchy must match these names or
    /// GetComponent fails. Skill buttons start with skill 0 until UpdateStatus assigns real skills.
    /// </summary>
    public void Initialize(int heroId)
    {
        m_state = State.kInvalid;
        m_iconHero = transform.FindChild("Left/IconHero").GetComponent<UI2DSprite>();
        m_lbName = transform.FindChild("Left/LbName").GetComponent<UILabel>();
        m_lbDamage = transform.FindChild("Right/LbDamage").GetComponent<UILabel>();
        m_lbType = transform.FindChild("Right/LbType").GetComponent<UILabel>();
        m_panelLevel = transform.FindChild("Left/PanelLevel").gameObject;
        m_lbLevel = transform.FindChild("Left/PanelLevel/LbLevel").GetComponent<UILabel>();
        m_lbBtLevel = transform.FindChild("Right/BtLevelUp/LbBtLevel").GetComponent<UILabel>();
        m_lbCost = transform.FindChild("Right/BtLevelUp/LbCost").GetComponent<UILabel>();
        m_btLevelUp = transform.FindChild("Right/BtLevelUp").GetComponent<UIButton>();
        m_iconCurrency = transform.FindChild("Right/BtLevelUp/IconCurrency").GetComponent<UI2DSprite>();

        m_heroId = heroId;

        HeroData heroData = TMonoSingleton<LogicDataManager>.Instance.HeroDataStorage.HeroDataDict[heroId];
        CreatureData creatureData = TMonoSingleton<LogicDataManager>.Instance.CreatureDataStorage.CreatureDataDict[heroData.creatureId];
        m_lbName.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(creatureData.name);
        m_iconHero.sprite2D = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(ResourcePath.kCreatureIconPath + creatureData.icon);

        m_skillButtonList = new List<UISkillUnlockButton>();
        m_skillButtonList.Add(transform.FindChild("Left/PanelSkill/Skill1").GetComponent<UISkillUnlockButton>());
        m_skillButtonList.Add(transform.FindChild("Left/PanelSkill/Skill2").GetComponent<UISkillUnlockButton>());
        m_skillButtonList.Add(transform.FindChild("Left/PanelSkill/Skill3").GetComponent<UISkillUnlockButton>());
        m_skillButtonList.Add(transform.FindChild("Left/PanelSkill/Skill4").GetComponent<UISkillUnlockButton>());
        foreach (UISkillUnlockButton skillButton in m_skillButtonList)
        {
            skillButton.Intialize(m_heroId, 0);
        }

        // Moves Left and Right apart as the screen gets wider. Example: a 1920x1080 screen gives
        // (1.778 × 1136 − 640) / 2 ≈ 689.8, so Left moves about 690 units left and Right moves the
        // same amount right.
        float halfExtraWidth = ((float)Screen.width / (float)Screen.height * 1136 - 640) / 2;
        Transform leftTransform = transform.FindChild("Left");
        leftTransform.localPosition = new Vector3(leftTransform.localPosition.x - halfExtraWidth, leftTransform.localPosition.y);
        Transform rightTransform = transform.FindChild("Right");
        rightTransform.localPosition = new Vector3(rightTransform.localPosition.x + halfExtraWidth, rightTransform.localPosition.y);

        UpdateStatus();
    }

    /// <summary>
    /// Refreshes only the name label, for example after the string bag changes. It does not touch
    /// state or price.
    /// </summary>
    public void UpdateText()
    {
        HeroData heroData = TMonoSingleton<LogicDataManager>.Instance.HeroDataStorage.HeroDataDict[m_heroId];
        CreatureData creatureData = TMonoSingleton<LogicDataManager>.Instance.CreatureDataStorage.CreatureDataDict[heroData.creatureId];
        m_lbName.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString(creatureData.name);
    }

    /// <summary>
    /// Recomputes the displayed damage, level, state and price, then calls UpdatePrice. An owned
    /// hero takes the first branch and a hero not yet owned takes the second.
    /// </summary>
    public void UpdateStatus()
    {
        if (TMonoSingleton<UserManager>.Instance.IsHeroExists(m_heroId))
        {
            Hero hero = TMonoSingleton<UserManager>.Instance.GetHero(m_heroId);
            HeroData heroData = TMonoSingleton<LogicDataManager>.Instance.HeroDataStorage.HeroDataDict[m_heroId];

            m_damage = TMonoSingleton<FormulaManager>.Instance.CalculateHeroDamage(m_heroId);
            m_lbDamage.text = m_damage.ToString();
            m_lbType.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("damage.type." + (int)heroData.damageType);

            GraphData priceGraph = TMonoSingleton<LogicDataManager>.Instance.GraphDataStorage.GraphDataDict[heroData.priceGraph];
            // Any level at or above the cap counts as maxed. The button is hidden, and UpdatePrice
            // leaves it as it is.
            if (LogicConstants.kHeroMaxLevel <= hero.level)
            {
                m_btLevelUp.gameObject.SetActive(false);
                m_lbLevel.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("max");

                m_state = State.kMax;
            }
            else
            {
                m_lbLevel.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("level") + hero.level;
                // Looks for a skill not yet owned whose required skill is owned and whose level
                // requirement is met. The loop does not exit early, so if several skills qualify,
                // the last one enumerated sets m_skillId and m_price.
                bool isSkillUnlockTarget = false;
                foreach (KeyValuePair<int, SkillUnlockData> pair in heroData.skill)
                {
                    if (TMonoSingleton<UserManager>.Instance.IsSkillExist(m_heroId, pair.Key))
                    {
                        continue;
                    }

                    SkillUnlockData skillUnlockData = pair.Value;
                    if (TMonoSingleton<UserManager>.Instance.IsSkillExist(m_heroId, skillUnlockData.requiredSkill) && TMonoSingleton<UserManager>.Instance.GetHeroLevel(m_heroId) >= skillUnlockData.requiredLevel)
                    {
                        m_iconCurrency.sprite2D = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(ResourcePath.kCurrencyGold);
                        m_skillId = pair.Key;
                        m_price = skillUnlockData.price;
                        m_lbCost.text = m_price.ToString();
                        m_lbBtLevel.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("skillunlock");
                        m_state = State.kSkillUnlock;
                        isSkillUnlockTarget = true;
                    }
                }
                // With no skill to unlock, the button levels the hero up, priced from the graph
                // value for the next level.
                if (!isSkillUnlockTarget)
                {
                    if (m_heroId == 1)
                    {
                        // Example: price 5 at level 3 gives Min(5 + 3 − 1, 20) = 7, multiplied by
                        // the graph value for level 4. The first factor stops growing at 20.
                        m_price = BigInteger.FloatMultiplication(Mathf.Min(heroData.price.IntValue() + hero.level - 1, 20), priceGraph.parameter.GetValue(hero.level + 1));
                    }
                    else
                    {
                        m_price = BigInteger.FloatMultiplication(heroData.price, priceGraph.parameter.GetValue(hero.level + 1));
                    }
                    m_iconCurrency.sprite2D = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(ResourcePath.kCurrencyGold);
                    m_lbCost.text = m_price.ToString();
                    m_lbBtLevel.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("levelup");

                    m_state = State.kLevelUp;
                }
            }

            m_panelLevel.SetActive(true);

            // Binds skill buttons in dictionary order. heroData.skill needs at most four entries,
            // one for each button in m_skillButtonList.
            int i = 0;
            foreach (KeyValuePair<int, SkillUnlockData> pair in heroData.skill)
            {
                m_skillButtonList[i].SetSkill(m_heroId, pair.Key);
                ++i;
            }
        }
        else
        {
            HeroData heroData = TMonoSingleton<LogicDataManager>.Instance.HeroDataStorage.HeroDataDict[m_heroId];

            // Damage shown for an unowned hero uses the level-1 formula.
            m_damage = TMonoSingleton<FormulaManager>.Instance.CalculateHeroDamage(m_heroId, 1, false);
            m_lbDamage.text = m_damage.ToString();
            m_lbType.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("damage.type." + (int)heroData.damageType);

            // Hero 2 gets a fixed gold price of 5 regardless of stage.
            if (m_heroId == 2)
            {
                m_price = 5;
                m_lbBtLevel.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("hire");
                m_iconCurrency.sprite2D = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(ResourcePath.kCurrencyGold);

                m_state = State.kUnlock;
            }
            else if (TMonoSingleton<UserManager>.Instance.Stage >= heroData.requiredStage + 1)
            {
                GraphData priceGraph = TMonoSingleton<LogicDataManager>.Instance.GraphDataStorage.GraphDataDict[heroData.priceGraph];

                m_price = BigInteger.FloatMultiplication(heroData.price, priceGraph.parameter.GetValue(1));
                m_lbBtLevel.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("hire");
                m_iconCurrency.sprite2D = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(ResourcePath.kCurrencyGold);

                m_state = State.kUnlock;
            }
            else if (TMonoSingleton<UserManager>.Instance.Stage >= heroData.cashUnlockStage + 1)
            {
                m_price = heroData.cashPrice;
                m_lbBtLevel.text = TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("unlock");
                m_iconCurrency.sprite2D = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(ResourcePath.kCurrencyCash);

                m_state = State.kChocoUnlock;
            }
                
            m_lbCost.text = m_price.ToString();
            m_panelLevel.SetActive(false);
        }

        UpdatePrice();
    }

    /// <summary>
    /// Enables the button when gold covers m_price in the gold-based states. kChocoUnlock stays
    /// enabled even without enough cash, so a click can show the not-enough-cash popup.
    /// </summary>
    public void UpdatePrice()
    {
        switch (m_state)
        {
            case State.kUnlock:
            case State.kLevelUp:
            case State.kSkillUnlock:
                m_btLevelUp.isEnabled = TMonoSingleton<UserManager>.Instance.Gold >= m_price;
                break;
            case State.kChocoUnlock:
                m_btLevelUp.isEnabled = true;
                break;
        }
    }

    /// <summary>
    /// Acts on the state chosen by the last UpdateStatus. Gold states check funds again, grant the
    /// level or the hero, deduct gold, refresh UIManager's hero panel, and then rerun UpdateStatus
    /// so the row shows the next price. Skill unlocks go to the SkillUnlock popup with the stored
    /// skill id.
    /// </summary>
    public void OnClickBtLevelUp()
    {
        switch (m_state)
        {
            case State.kUnlock:
            case State.kLevelUp:
                if (TMonoSingleton<UserManager>.Instance.IsEnoughGold(m_price) == false)
                {
                    return;
                }

                if (TMonoSingleton<UserManager>.Instance.IsHeroExists(m_heroId))
                {
                    TMonoSingleton<UserManager>.Instance.LevelUpHero(m_heroId, true);
                }
                else
                {
                    TMonoSingleton<UserManager>.Instance.AddHero(m_heroId, true);
                }

                TMonoSingleton<UserManager>.Instance.ChangeGold(-m_price);
                TMonoSingleton<UIManager>.Instance.Hero.UpdateStatus();
                TMonoSingleton<SoundManager>.Instance.PlayFx(SoundFxType.kLevelUp);

                UpdateStatus();
                break;
            case State.kSkillUnlock:
                TMonoSingleton<UIManager>.Instance.SkillUnlock.Open(m_heroId, m_skillId);
                break;
            case State.kChocoUnlock:
                if (TMonoSingleton<UserManager>.Instance.IsEnoughCash(m_price) == false)
                {
                    TMonoSingleton<UIManager>.Instance.ShowCashNotEnoughPopUp();
                    return;
                }

                // Cash is deducted before the hero is added. The hero panel and this row are then
                // refreshed.
                TMonoSingleton<UserManager>.Instance.ChangeCash(-m_price);
                TMonoSingleton<UserManager>.Instance.AddHero(m_heroId, true);

                TMonoSingleton<UIManager>.Instance.Hero.UpdateStatus();
                UpdateStatus();
                TMonoSingleton<SoundManager>.Instance.PlayFx(SoundFxType.kLevelUp);
                
                break;
        }
    }
}
