/*
 * Holds skill definitions keyed by skill id.
 */
using System.Collections.Generic;

public class SkillDataStorage
{
    public Dictionary<int, SkillData> SkillDataDict;
}
