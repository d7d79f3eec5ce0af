/*
 * Holds one achievement's definition, read from a plist entry. It records which counter the
 * achievement watches, the target value for that counter, a star count, display strings and the
 * passives it grants. Targets may be too large for an int, so they are stored as strings and
 * parsed into BigInteger.
 */
using System.Collections.Generic;
using PelbeLor.Library.Data;

public class AchivementData
{
    public int achivementId;
    public AchivementType achivementType;
    /// <summary>
    /// The counter value that clears the achievement.
    /// </summary>
    public BigInteger factor;
    public int star;
    public string icon;
    public string desc;
    public string reward;
    public List<PassiveData> passiveComponent;

    public static AchivementData LoadFromPlist(PList plist)
    {
        return new AchivementData
        {
            achivementId = (int)plist["achivementId"],
            achivementType = (AchivementType)(int)plist["achivementType"],
            factor = BigInteger.Parse((string)plist["factor"]),
            star = (int)plist["star"],
            icon = (string)plist["icon"],
            desc = (string)plist["desc"],
            reward = (string)plist["reward"],
            passiveComponent = LogicDataManager.LoadList(plist["passiveComponent"], x => PassiveData.LoadFromPlist((PList)x))
        };
    }
}
