/*
 * Builds passives: skill and achievement data become a PassiveBase over their passiveComponent
 * lists, while active skill data becomes a TimeLimitPassive.
 */
using UnityEngine;

public class PassiveFactory
{
    public static IPassive CreateBySkill(SkillData skillData)
    {
        return new PassiveBase(skillData.passiveComponent);
    }

    public static IPassive CreateByActiveSkill(ActiveSkillData activeSkillData)
    {
        return new TimeLimitPassive(activeSkillData);
    }

    public static IPassive CreateByAchivement(AchivementData achivementData)
    {
        return new PassiveBase(achivementData.passiveComponent);
    }
}
