/// <summary>
/// Lists the counters an achievement can watch; the data stores each one as an int.
/// </summary>
public enum AchivementType
{
    kCumulativeGold,
    kCumulativeStageClear,
    kCumulativeDefeatBoss,
    kCumulativeDefeatMonster,
    kCumulativeHeroLevelUp,
    kCumulativeHeroUpgrade,
    kCumulativeReset,
    kCumulativeTap,
    kMaxTapInSecond,
}
