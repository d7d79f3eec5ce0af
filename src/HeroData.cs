/*
 * Holds a hero's definition from a plist. It gives damage and price, each with the id of its
 * growth graph, the stage required to unlock the hero, a cash unlock stage and price, and the
 * hero's skills. Amounts that can outgrow an int are stored as strings and parsed into BigInteger.
 * Each skill entry carries its own skillId, which becomes its key in skill.
 */
using System.Collections.Generic;
using PelbeLor.Library.Data;

public class HeroData
{
    public int creatureId;
    public DamageType damageType;
    public BigInteger damage;
    public int damageGraph;
    public BigInteger price;
    public int priceGraph;
    public int requiredStage;
    public int cashUnlockStage;
    public BigInteger cashPrice;
    /// <summary>
    /// Keyed by skill id, in the order the data lists them.
    /// </summary>
    public Dictionary<int, SkillUnlockData> skill = new Dictionary<int, SkillUnlockData>();

    public static HeroData LoadFromPlist(PList plist)
    {
        HeroData data = new HeroData
        {
            creatureId = (int)plist["creatureId"],
            damageType = (DamageType)(int)plist["damageType"],
            damage = BigInteger.Parse((string)plist["damage"]),
            damageGraph = (int)plist["damageGraph"],
            price = BigInteger.Parse((string)plist["price"]),
            priceGraph = (int)plist["priceGraph"],
            requiredStage = (int)plist["requiredStage"],
            cashUnlockStage = (int)plist["cashUnlockStage"],
            cashPrice = BigInteger.Parse((string)plist["cashPrice"])
        };
        foreach (PList skillPlist in LogicDataManager.LoadList(plist["skill"], x => (PList)x))
        {
            // Dictionary.Add throws on a repeated key, so each skillId may appear only once per
            // hero.
            data.skill.Add((int)skillPlist["skillId"], SkillUnlockData.LoadFromPlist(skillPlist));
        }
        return data;
    }
}
