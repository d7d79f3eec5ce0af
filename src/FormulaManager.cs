/*
 * Computes hero damage from static hero and graph data plus passive bonuses, and estimates a gold
 * purchase amount by summing idle damage over the owned heroes. The single-argument overload reads
 * the hero's stored level; the purchase estimate calls the full overload with isIdleState true and
 * skips heroes missing from hero data.
 */
using PelbeLor.Library.Data;
using PelbeLor.Library.Unity;
using UnityEngine;

public class FormulaManager : TMonoSingleton<FormulaManager>
{
    public BigInteger CalculateHeroDamage(int heroId)
    {
        Hero hero = TMonoSingleton<UserManager>.Instance.GetHero(heroId);
        return CalculateHeroDamage(heroId, hero.level);
    }

    public BigInteger CalculateHeroDamage(int heroId, int level, bool isIdleState = false)
    {
        float increaseAllDamageFactor = TMonoSingleton<PassiveManager>.Instance.CalculateIncreaseFactor(PassiveType.kIncreaseAllHeroDamage, 0, isIdleState);        
        HeroData data = TMonoSingleton<LogicDataManager>.Instance.HeroDataStorage.HeroDataDict[heroId];
        GraphData graph = TMonoSingleton<LogicDataManager>.Instance.GraphDataStorage.GraphDataDict[data.damageGraph];
        // Base damage is the hero's damage value scaled by its damage graph at this level.
        BigInteger damage = BigInteger.FloatMultiplication(data.damage, graph.parameter.GetValue(level));
        if (200 <= level)
        {           
            // Integer division steps the multiplier once per full hundred above 100: level 250
            // gives 4^1 = 4, level 350 gives 4^2 = 16.
            damage *= (BigInteger)(int)Mathf.Pow(LogicConstants.k100LevelPer, (level - 100) / 100);
        }
        float factor = TMonoSingleton<PassiveManager>.Instance.CalculateIncreaseFactor(PassiveType.kIncreaseHeroDamage, heroId, isIdleState);
        switch (data.damageType)
        {
            case DamageType.kDPS:
                // DPS heroes combine both percentages: factor 150 and all-hero factor 200 give
                // 300, so damage is multiplied by 3.0; tap heroes use only their own factor.
                factor = factor * increaseAllDamageFactor / 100.0f;
                damage = BigInteger.FloatMultiplication(damage, factor / 100.0f);
                break;
            case DamageType.KTap:
                damage = BigInteger.FloatMultiplication(damage, factor / 100.0f);
                break;
            default:
                break;
        }
        return damage;
    }

    public BigInteger CalculateBuyGoldAmount(float timeFactor = 3600.0f)
    {
        BigInteger dpsAmount = new BigInteger(0L);
        BigInteger tapAmount = new BigInteger(0L);
        foreach(Hero hero in TMonoSingleton<UserManager>.Instance.HeroList)
        {
            if(!TMonoSingleton<LogicDataManager>.Instance.HeroDataStorage.HeroDataDict.ContainsKey(hero.heroId))
            {
                continue;
            }
            
            HeroData heroData = TMonoSingleton<LogicDataManager>.Instance.HeroDataStorage.HeroDataDict[hero.heroId];
            BigInteger damage = CalculateHeroDamage(hero.heroId, hero.level, true);
            switch (heroData.damageType)
            {
                case DamageType.kDPS:
                    dpsAmount += damage;
                    break;
                case DamageType.KTap:
                    tapAmount += damage;
                    break;
            }
        }

        // Only DPS damage feeds the result: it is scaled by the idle DPS percentage, then by 0.06
        // per time unit, so the default 3600 multiplies it by 216.
        dpsAmount = BigInteger.FloatMultiplication(dpsAmount, TMonoSingleton<PassiveManager>.Instance.CalculateIncreaseFactor(PassiveType.kIncreaseDps, 0, true) / 100.0f);
        return BigInteger.FloatMultiplication(dpsAmount, LogicConstants.kBuyGoldPer * timeFactor);
    }
}
