/// <summary>
/// Says whether a hero's damage is dealt per second or per tap.
/// </summary>
public enum DamageType
{
    kDPS = 1,
    KTap = 2,
}
