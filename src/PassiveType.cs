/// <summary>
/// Lists the effects a passive can have; the data stores each one as an int.
/// </summary>
public enum PassiveType
{
    kIncreaseAllHeroDamage,
    kIncreaseHeroDamage,
    kIncreaseDps,
    kUnlockSkill,
}
