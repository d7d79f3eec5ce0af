/*
 * Loads every game table once, when the singleton initializes, and holds the tables for the other
 * managers. Each table is a text asset under Resources/Data holding a plist whose top-level keys
 * are integer ids. loadDict passes each entry to the matching type's LoadFromPlist, while the
 * string bag goes to StringBagStorage whole. The loaders share the static LoadList to turn plist
 * arrays into typed lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PelbeLor.Library.Data;
using PelbeLor.Library.Unity;

/// <summary>
/// Holds the game data read from the plists under Resources/Data.
/// </summary>
public class LogicDataManager : TMonoSingleton<LogicDataManager>
{
    public HeroDataStorage HeroDataStorage { get; private set; }
    public GraphDataStorage GraphDataStorage { get; private set; }
    public SkillDataStorage SkillDataStorage { get; private set; }
    public ActiveSkillDataStorage ActiveSkillDataStorage { get; private set; }
    public AchivementDataStorage AchivementDataStorage { get; private set; }
    public CreatureDataStorage CreatureDataStorage { get; private set; }
    public CreatureDictionaryDataStorage CreatureDictionaryDataStorage { get; private set; }
    public DungeonDataStorage DungeonDataStorage { get; private set; }
    public EpisodeDataStorage EpisodeDataStorage { get; private set; }
    public StringBagStorage StringBagStorage { get; private set; }

    /// <summary>
    /// The tables load in a fixed order, and an exception in any one leaves every storage after it
    /// null.
    /// </summary>
    public override void Initialize()
    {
        HeroDataStorage = new HeroDataStorage { HeroDataDict = loadDict("Hero", HeroData.LoadFromPlist) };
        GraphDataStorage = new GraphDataStorage { GraphDataDict = loadDict("Graph", GraphData.LoadFromPlist) };
        SkillDataStorage = new SkillDataStorage { SkillDataDict = loadDict("Skill", SkillData.LoadFromPlist) };
        ActiveSkillDataStorage = new ActiveSkillDataStorage { ActiveSkillDataDict = loadDict("ActiveSkill", ActiveSkillData.LoadFromPlist) };
        AchivementDataStorage = new AchivementDataStorage { AchivementDataDict = loadDict("Achivement", AchivementData.LoadFromPlist) };
        CreatureDataStorage = new CreatureDataStorage { CreatureDataDict = loadDict("Creature", CreatureData.LoadFromPlist) };
        CreatureDictionaryDataStorage = new CreatureDictionaryDataStorage { CreatureDictionaryDataDict = loadDict("CreatureDictionary", CreatureDictionaryData.LoadFromPlist) };
        DungeonDataStorage = new DungeonDataStorage { DungeonDataDict = loadDict("Dungeon", DungeonData.LoadFromPlist) };
        EpisodeDataStorage = new EpisodeDataStorage { EpisodeDataDict = loadDict("Episode", EpisodeData.LoadFromPlist) };
        StringBagStorage = new StringBagStorage(loadPlist("StringBag"));
    }

    /// <summary>
    /// Reads each element of a plist array through load.
    /// </summary>
    public static List<T> LoadList<T>(object array, Func<object, T> load)
    {
        List<T> result = new List<T>();
        // The argument must be the List<object> that the plist holds for an array; any other type
        // throws InvalidCastException.
        foreach (object item in (List<object>)array)
        {
            result.Add(load(item));
        }
        return result;
    }

    private PList loadPlist(string name)
    {
        // The name "Hero", for example, reads the text asset at Resources/Data/Hero.
        return new PList(Resources.Load<TextAsset>("Data/" + name).text);
    }

    /// <summary>
    /// The plist's top keys are the ids.
    /// </summary>
    private Dictionary<int, T> loadDict<T>(string name, Func<PList, T> load)
    {
        PList plist = loadPlist(name);
        Dictionary<int, T> result = new Dictionary<int, T>();
        foreach (string key in plist.Keys)
        {
            // Each key is parsed as an int, so "12" becomes id 12. A non-numeric key throws, and
            // two keys that parse to the same number, such as "1" and "01", make Add throw.
            result.Add(int.Parse(key), load((PList)plist[key]));
        }
        return result;
    }
}
