/*
 * Holds active skill definitions keyed by active skill id.
 */
using System.Collections.Generic;

public class ActiveSkillDataStorage
{
    public Dictionary<int, ActiveSkillData> ActiveSkillDataDict;
}
