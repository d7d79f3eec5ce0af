using System.Collections.Generic;
using PelbeLor.Library.Data;

public class ActiveSkillData
{
    public string name;
    public string desc;
    public string icon;
    /// <summary>
    /// The hero whose skill unlocks this active skill.
    /// </summary>
    public int unlockedWith;
    public List<PassiveData> passiveComponent;
    public float duration;
    public float cooldown;
    /// <summary>
    /// Cash that ends a running cooldown at once.
    /// </summary>
    public BigInteger price;

    public static ActiveSkillData LoadFromPlist(PList plist)
    {
        return new ActiveSkillData
        {
            name = (string)plist["name"],
            desc = (string)plist["desc"],
            icon = (string)plist["icon"],
            unlockedWith = (int)plist["unlockedWith"],
            passiveComponent = LogicDataManager.LoadList(plist["passiveComponent"], x => PassiveData.LoadFromPlist((PList)x)),
            duration = (float)plist["duration"],
            cooldown = (float)plist["cooldown"],
            price = BigInteger.Parse((string)plist["price"])
        };
    }
}
