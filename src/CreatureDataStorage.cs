/*
 * Holds creature definitions keyed by creature id.
 */
using System.Collections.Generic;

public class CreatureDataStorage
{
    public Dictionary<int, CreatureData> CreatureDataDict;
}
