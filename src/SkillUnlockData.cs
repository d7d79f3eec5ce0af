/*
 * Says what unlocking one hero skill needs: the skill required before it, a required level, and a
 * price that is parsed from a string into BigInteger.
 */
using PelbeLor.Library.Data;

public class SkillUnlockData
{
    public int requiredSkill;
    public int requiredLevel;
    public BigInteger price;

    public static SkillUnlockData LoadFromPlist(PList plist)
    {
        return new SkillUnlockData
        {
            requiredSkill = (int)plist["requiredSkill"],
            requiredLevel = (int)plist["requiredLevel"],
            price = BigInteger.Parse((string)plist["price"])
        };
    }
}
