/// <summary>
/// Tutorials the profile marks as cleared, stored by their int value.
/// </summary>
public enum TutorialType
{
    kNone,
    kHeroLevelUp,
}
