/// <summary>
/// Lists the sound effects played through SoundManager.PlayFx.
/// </summary>
public enum SoundFxType
{
    kLevelUp,
    kDead,
    kHit,
    kSkillUnlock,
    kGiantDie,
}
