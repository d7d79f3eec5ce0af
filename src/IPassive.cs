/*
 * Describes a set of passive effects that may expire, queried by effect type and optionally by
 * target.
 */
using System.Collections.Generic;

public interface IPassive
{
    bool IsExpired();
    bool IsTimeLimit();
    List<PassiveData> GetPassiveData(PassiveType type);
    List<PassiveData> GetPassiveData(PassiveType type, int target);
}
