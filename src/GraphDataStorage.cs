/*
 * Holds growth curves keyed by the ids in the Graph plist.
 */
using System.Collections.Generic;

public class GraphDataStorage
{
    public Dictionary<int, GraphData> GraphDataDict;
}
