/// <summary>
/// Game tuning constants: giant stage, level caps, gold purchase rate and limit, and
/// per-hundred-level damage multiplier.
/// </summary>
public class LogicConstants
{
    public const int kGiantStage = 101;

    public const int kHeroMaxLevel = 1000;
    public const int kMaxDreamLevel = 12;

    public const float kBuyGoldPer = 0.06f;
    public const int kBuyGoldLimitLevel = 15;

    public const float k100LevelPer = 4.0f;
}
