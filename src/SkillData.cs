/*
 * Holds a hero skill's description key, icon and granted passives, read from a plist. LoadList
 * reads each passive through PassiveData.LoadFromPlist.
 */
using System.Collections.Generic;
using PelbeLor.Library.Data;

public class SkillData
{
    public string desc;
    public string icon;
    public List<PassiveData> passiveComponent;

    public static SkillData LoadFromPlist(PList plist)
    {
        return new SkillData
        {
            desc = (string)plist["desc"],
            icon = (string)plist["icon"],
            passiveComponent = LogicDataManager.LoadList(plist["passiveComponent"], x => PassiveData.LoadFromPlist((PList)x))
        };
    }
}
