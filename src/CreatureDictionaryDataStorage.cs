/*
 * Holds creature dictionary entries keyed by entry id.
 */
using System.Collections.Generic;

public class CreatureDictionaryDataStorage
{
    public Dictionary<int, CreatureDictionaryData> CreatureDictionaryDataDict;
}
