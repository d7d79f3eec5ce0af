using System.Collections.Generic;
using PelbeLor.Library.Data;

public class DungeonData
{
    public string name;
    public DungeonType dungeonType;
    public int clearCount;
    public int bossId;
    public BigInteger rewardMoney;
    /// <summary>
    /// Creature ids a normal dungeon cycles through.
    /// </summary>
    public List<int> monster;
    public BigInteger hp;
    /// <summary>
    /// Seconds a boss dungeon gives to kill its boss.
    /// </summary>
    public float timeLimit;

    public static DungeonData LoadFromPlist(PList plist)
    {
        return new DungeonData
        {
            name = (string)plist["name"],
            dungeonType = (DungeonType)(int)plist["dungeonType"],
            clearCount = (int)plist["clearCount"],
            bossId = (int)plist["bossId"],
            rewardMoney = BigInteger.Parse((string)plist["rewardMoney"]),
            monster = LogicDataManager.LoadList(plist["monster"], x => (int)x),
            hp = BigInteger.Parse((string)plist["hp"]),
            timeLimit = (float)plist["timeLimit"]
        };
    }
}
