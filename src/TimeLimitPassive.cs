using System;

/// <summary>
/// An active skill's passive components, in force for the skill's duration.
/// </summary>
public class TimeLimitPassive : PassiveBase, IPassive
{
    private DateTime m_expireTime;

    public TimeLimitPassive(ActiveSkillData activeSkillData) : base(activeSkillData.passiveComponent)
    {
        m_expireTime = DateTime.UtcNow.AddSeconds(activeSkillData.duration);
    }

    public override bool IsExpired()
    {
        return m_expireTime <= DateTime.UtcNow;
    }

    public new bool IsTimeLimit()
    {
        return true;
    }
}
