/*
 * Holds achievement definitions keyed by achievement id.
 */
using System.Collections.Generic;

public class AchivementDataStorage
{
    public Dictionary<int, AchivementData> AchivementDataDict;
}
