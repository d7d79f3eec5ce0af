/*
 * Achievement list panel. Open builds the panel on first use: it localizes the titles, creates one
 * UIItemAchivement per achievement id under the scroll grid and records each item by id. After
 * that, UpdateStatus refreshes the "cleared/total" label, and the overload taking an id also
 * refreshes that one item. Both updates do nothing until Initialize has finished.
 */
using UnityEngine;
using System.Collections.Generic;
using PelbeLor.Library.Unity;

public class UIAchivement : UIBase {
	
	private UILabel m_lbProgress;
	private bool m_isInitialize;
	
	private Dictionary<int, UIItemAchivement> m_itemDict;
	
	public void Initialize(){
		
		transform.FindChild("Bottom/BtClose/LbName").GetComponent<UILabel>().text = LogicDataManager.Instance.StringBagStorage.GetString("close");
		transform.FindChild("TopLeft/LbTitle").GetComponent<UILabel>().text = LogicDataManager.Instance.StringBagStorage.GetString("achievement");
		
		m_lbProgress = transform.FindChild("TopRight/LbProgress").GetComponent<UILabel>();
		Transform gridParent = transform.FindChild("Top/Scroll View/Grid");
		
		//관리 Dictionary 생성
		m_itemDict = new Dictionary<int, UIItemAchivement>();
		
		// One item is created per achievement key, from a prefab loaded once through
		// ResourceManager's cache.
		foreach(int index in LogicDataManager.Instance.AchivementDataStorage.AchivementDataDict.Keys){
			UIItemAchivement newItem = ((GameObject)Instantiate(
										ResourceManager.Instance.Load<Object>("Prefabs/UI/ItemAchivement"))).
										GetComponent<UIItemAchivement>();
			newItem.Initialize(index);
			
			// The prefab's position and scale are saved before reparenting and then reapplied as
			// local values. Setting parent keeps the world transform and would otherwise change
			// the local values under the grid.
			Vector3 localPos = newItem.transform.position;
			Vector3 localScale = newItem.transform.localScale;
			newItem.transform.parent = gridParent;
			newItem.transform.localPosition = localPos;
			newItem.transform.localScale = localScale;
			m_itemDict.Add(index, newItem);
		}
		
		m_isInitialize = true;
	}
	
	public void UpdateStatus(){
		if (!m_isInitialize) return;

		int perfectCount = UserManager.Instance.GetClearAchivementCount();
		int totalCount = LogicDataManager.Instance.AchivementDataStorage.AchivementDataDict.Count;
		
		// For example, 7 cleared of 20 shows "7/20"; when every achievement is cleared, the
		// localized "complete" text is shown instead.
		if(perfectCount == totalCount){
			//완료
			m_lbProgress.text = LogicDataManager.Instance.StringBagStorage.GetString("complete");
		}
		else{
			m_lbProgress.text = perfectCount + "/" + totalCount;
		}
		
	}
	
	public void UpdateStatus(int achivementId){
		if (!m_isInitialize) return;
		
		// The id must be one of the keys added in Initialize, or the lookup throws.
		m_itemDict[achivementId].UpdateStatus();
		UpdateStatus();
	}
	
	public void Open(){
		// The panel is built only on the first Open; later opens just refresh the labels and show
		// the panel.
		if (!m_isInitialize)
			Initialize();
		
		UpdateStatus();
		gameObject.SetActive(true);
	}
	
	public override void Close (){
		gameObject.SetActive(false);
	}
	
	
	
	
	
}
