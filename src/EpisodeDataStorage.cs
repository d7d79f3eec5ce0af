/*
 * Holds episode definitions keyed by the ids in the Episode plist.
 */
using System.Collections.Generic;

public class EpisodeDataStorage
{
    public Dictionary<int, EpisodeData> EpisodeDataDict;
}
