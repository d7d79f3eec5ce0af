/*
 * Basic passive holding a fixed list of effects that never expires or times out; lookups filter it
 * by type and optionally by target.
 */
using System.Collections.Generic;

public class PassiveBase : IPassive
{
    protected List<PassiveData> m_passiveDataList;

    public PassiveBase()
    {
        m_passiveDataList = new List<PassiveData>();
    }

    public PassiveBase(List<PassiveData> passiveComponent)
    {
        // Copies the given list, so later changes to the source do not alter this passive.
        m_passiveDataList = new List<PassiveData>(passiveComponent);
    }

    public virtual bool IsExpired()
    {
        return false;
    }

    public bool IsTimeLimit()
    {
        return false;
    }

    public List<PassiveData> GetPassiveData(PassiveType type)
    {
        // Returns a fresh list, empty when nothing matches.
        return new List<PassiveData>(m_passiveDataList.FindAll(x => { return x.passiveType == type; }));
    }

    public List<PassiveData> GetPassiveData(PassiveType type, int target)
    {
        return new List<PassiveData>(m_passiveDataList.FindAll(x => { return x.passiveType == type && x.target == target; }));
    }
}
