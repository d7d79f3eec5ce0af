/*
 * Runs the hero list panel. Initialize caches the labels, grid and scroll parts, creates a
 * UIItemHero for each hero the user may see, and fills the stat and currency labels from
 * UserManager. The items live in m_itemHeroList, which each per-item update walks. AddHeroItem
 * skips an id already listed, so UpdateHero can rerun the unlock scan without adding duplicate
 * rows. Refresh destroys all items and rebuilds them through Initialize.
 */
using UnityEngine;
using System.Collections.Generic;
using PelbeLor.Library;
using PelbeLor.Library.Unity;

public class UIHero : MonoBehaviour
{
	#region Inspector - Editor
	public GameObject ItemHero;
	#endregion
	#region Variable
	private UILabel m_lbGold;
	private UILabel m_lbCash;
	private UILabel m_lbDps;
	private UILabel m_lbTap;
	private UIGrid m_heroGrid;
	private List<UIItemHero> m_itemHeroList;
	private UIScrollBar m_scrollBar;
	private UIScrollView m_scrollView;	
	#endregion
	#region Function
	public void Initialize()
	{
		m_lbDps = transform.FindChild("Left/LbDps").GetComponent<UILabel>();
		m_lbTap = transform.FindChild("Right/LbTap").GetComponent<UILabel>();

		m_lbGold = transform.FindChild("Left/LbGold").GetComponent<UILabel>();
		m_lbCash = transform.FindChild("Right/LbCash").GetComponent<UILabel>();
		
		m_heroGrid = transform.FindChild("Scroll View/Grid").GetComponent<UIGrid>();
		m_scrollView = transform.FindChild("Scroll View").GetComponent<UIScrollView>();
		m_scrollBar = transform.FindChild("Right/ScrollBar").GetComponent<UIScrollBar>();

		// A new list on each call; Refresh destroys the old items first so none stay in the grid
		// without being listed.
		m_itemHeroList = new List<UIItemHero>();

		UpdateHeroItem();
		
		UpdateStatus();
	}
	public void Refresh()
	{
		foreach(UIItemHero item in m_itemHeroList)
		{
			// Unparented so the grid no longer counts the item when it is repositioned below,
			// because Unity destroys objects only at the end of the frame.
			item.transform.parent = null;
			NGUITools.Destroy(item.gameObject);
		}
		
		m_itemHeroList.Clear();
		
		Initialize();
		
		m_heroGrid.repositionNow = true;
		// Resets the scroll bar to its start after the rebuild.
		m_scrollBar.value = 0;

	}
	public void UpdateText()
	{
		foreach(UIItemHero item in m_itemHeroList)
		{
			item.UpdateText();
		}
	}
	public void UpdateHeroItem()
	{
		foreach (KeyValuePair<int, HeroData> kvp in TMonoSingleton<LogicDataManager>.Instance.HeroDataStorage.HeroDataDict)
		{
			// A hero is shown once the stage passes its requiredStage or its cashUnlockStage, or
			// when IsHeroExists is true for it. For example, requiredStage 4 first appears at
			// stage 5.
			if(TMonoSingleton<UserManager>.Instance.Stage >= kvp.Value.requiredStage + 1 || TMonoSingleton<UserManager>.Instance.Stage >= kvp.Value.cashUnlockStage + 1 || TMonoSingleton<UserManager>.Instance.IsHeroExists(kvp.Key))
			{
				AddHeroItem(kvp.Key);
			}
		}
	}
	public void AddHeroItem(int heroId)
	{		
		if(null != m_itemHeroList.Find(x => x.HeroId == heroId) )
		{
			return;
		}

		UIItemHero heroItem = ((GameObject) Instantiate(ItemHero)).GetComponent<UIItemHero>();
		heroItem.name = "UIItemHero" + heroId;
		heroItem.transform.parent = m_heroGrid.transform;
		// Resets the scale to one after reparenting under the grid.
		heroItem.transform.localScale = new Vector3(1,1,1);
		heroItem.Initialize(heroId);
		
		m_itemHeroList.Add(heroItem);
		
		m_heroGrid.Reposition();
	}
	public void UpdateStatus()
	{
		UpdateStat();
		UpdateCurrency();
		UpdateHero();
	}
	public void UpdateStat()
	{
		m_lbDps.text = TMonoSingleton<UserManager>.Instance.Dps + " " + TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("damage.type.1");
		m_lbTap.text = TMonoSingleton<UserManager>.Instance.TapDamage + " " + TMonoSingleton<LogicDataManager>.Instance.StringBagStorage.GetString("damage.type.2");
	}
	public void UpdateCurrency()
	{
		m_lbGold.text = TMonoSingleton<UserManager>.Instance.Gold.ToString();
		m_lbCash.text = TMonoSingleton<UserManager>.Instance.Cash.ToString();
	}
	public void UpdateHero()
	{
		// The unlock scan runs first, so heroes unlocked since the last call get an item before
		// every item is updated.
		UpdateHeroItem();
		
		foreach(UIItemHero item in m_itemHeroList)
		{
			item.UpdateStatus();
		}
	}
	public void UpdateHero(int heroId)
	{
		// An id with no item is ignored.
		UIItemHero target = m_itemHeroList.Find(x => x.HeroId == heroId);
		
		if(null != target)
		{
			target.UpdateStatus();
		}
	}
	public void UpdatePrice()
	{
		foreach(UIItemHero item in m_itemHeroList)
		{
			item.UpdatePrice();
		}
	}
	#region GUI_Event
	public void OnClickShop()
	{
		TMonoSingleton<UIManager>.Instance.UIShop.Open();
	}

	#endregion

	#endregion
}
