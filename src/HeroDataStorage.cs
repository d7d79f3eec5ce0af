/*
 * Holds hero definitions keyed by hero id.
 */
using System.Collections.Generic;

public class HeroDataStorage
{
    public Dictionary<int, HeroData> HeroDataDict;
}
