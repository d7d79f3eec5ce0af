/*
 * Builds one list item per creature dictionary entry under the scroll grid the first time the
 * screen opens, keyed by entry id, so other code can refresh a single item. Until that first Open,
 * UpdateStatus does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lists every dictionary entry, locked until its creature is seen. Open builds the list on first use.
/// </summary>
public class UICreatureDictionary : UIBase
{
	private bool m_isInitialize;
	private Dictionary<int, UIItemCreatureDictionary> m_itemDict;

	public void Initialize()
	{
		transform.FindChild("Bottom/BtClose/LbName").GetComponent<UILabel>().text = LogicDataManager.Instance.StringBagStorage.GetString("close");
		transform.FindChild("TopLeft/LbTitle").GetComponent<UILabel>().text = LogicDataManager.Instance.StringBagStorage.GetString("dictionary");
		Transform gridParent = transform.FindChild("Top/Scroll View/Grid");

		m_itemDict = new Dictionary<int, UIItemCreatureDictionary>();
		foreach (int index in LogicDataManager.Instance.CreatureDictionaryDataStorage.CreatureDictionaryDataDict.Keys)
		{
			// Each item is a new copy of the prefab loaded by path, named with its id, e.g.
			// ItemCreatureDictionary7 for id 7.
			UIItemCreatureDictionary newItem = ((GameObject)Instantiate(ResourceManager.Instance.Load<Object>("Prefabs/UI/ItemCreatureDictionary"))).GetComponent<UIItemCreatureDictionary>();
			newItem.name = "ItemCreatureDictionary" + index;
			newItem.transform.parent = gridParent;
			newItem.Initialize(index);
			m_itemDict.Add(index, newItem);
		}

		m_isInitialize = true;
	}

	public void UpdateStatus(int creatureDictionaryId)
	{
		if (!m_isInitialize) return;

		// An id that is not among the dictionary data keys throws KeyNotFoundException.
		m_itemDict[creatureDictionaryId].UpdateStatus();
	}

	public void Open()
	{
		if (!m_isInitialize)
			Initialize();

		gameObject.SetActive(true);
	}

	public override void Close()
	{
		gameObject.SetActive(false);
	}
}
