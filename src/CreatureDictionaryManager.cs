/*
 * Links creatures to their dictionary entries and records discoveries. Dungeon passes each new
 * monster's creature id to GetCreatureDictionaryId and hands the result to NotifyCreatureDiscover.
 * NotifyCreatureDiscover ignores ids the profile already holds and ids with no entry, including
 * the 0 returned when nothing matches. A new discovery is saved in the profile, refreshes the
 * dictionary view and opens a pop-up with the creature's localized name and portrait.
 */
using System.Collections.Generic;
using UnityEngine;
using PelbeLor.Library.Unity;

public class CreatureDictionaryManager : TMonoSingleton<CreatureDictionaryManager>
{
	/// <summary>
	/// The dictionary entry that shows the creature; 0 when none does.
	/// </summary>
	public int GetCreatureDictionaryId(int creatureId)
	{
		// This is a linear scan, so if several entries show the same creature, the first one in
		// dictionary order wins.
		foreach (KeyValuePair<int, CreatureDictionaryData> pair in LogicDataManager.Instance.CreatureDictionaryDataStorage.CreatureDictionaryDataDict)
		{
			if (pair.Value.creatureId == creatureId)
			{
				return pair.Key;
			}
		}
		return 0;
	}

	/// <summary>
	/// Records an entry the first time its creature is seen and shows the portrait.
	/// </summary>
	public void NotifyCreatureDiscover(int creatureDictionaryId)
	{
		CreatureDictionaryData data;
		if (UserManager.Instance.IsCreatureDictionaryExists(creatureDictionaryId) || !LogicDataManager.Instance.CreatureDictionaryDataStorage.CreatureDictionaryDataDict.TryGetValue(creatureDictionaryId, out data))
		{
			return;
		}

		UserManager.Instance.AddCreatureDictionary(creatureDictionaryId);
		UIManager.Instance.UICreatureDictionary.UpdateStatus(creatureDictionaryId);

		StringBagStorage storage = LogicDataManager.Instance.StringBagStorage;
		string creatureName = storage.GetString(LogicDataManager.Instance.CreatureDataStorage.CreatureDataDict[data.creatureId].name);
		UIManager.Instance.UISpritePopUp.Open(storage.GetString("dictionary.discover", creatureName), ResourceManager.Instance.Load<Sprite>(ResourcePath.kCreaturePortraitPath + data.portrait), storage.GetString("ok"));
	}
}
