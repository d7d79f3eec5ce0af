/*
 * Holds stage definitions keyed by the stage number that Dungeon.Enter takes.
 */
using System.Collections.Generic;

public class DungeonDataStorage
{
    public Dictionary<int, DungeonData> DungeonDataDict;
}
