/// <summary>
/// Says whether a stage cycles through normal monsters or holds one timed boss.
/// </summary>
public enum DungeonType
{
    kNormal,
    kBoss,
}
