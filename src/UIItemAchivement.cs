/*
 * Shows one achievement tile. Initialize looks up the entry in AchivementDataDict, loads its icon,
 * adds a Star prefab chosen by the star count under PanelStar, and then sets the lock overlay. A
 * click opens the detail view for that id.
 */
using UnityEngine;
using PelbeLor.Library.Unity;

public class UIItemAchivement : MonoBehaviour
{

	#region Variable
	private GameObject m_panelStar;
	private UI2DSprite m_icon;
	private GameObject m_locked;
	private int m_achivementId;
	#endregion
	#region Function
	public void Initialize(int achivementId)
	{		
		m_panelStar = transform.FindChild("PanelStar").gameObject;
		m_icon = transform.FindChild("Icon").GetComponent<UI2DSprite>();
		m_locked = transform.FindChild("Locked").gameObject;
		
		m_achivementId = achivementId;
		
		// The dictionary indexer throws for an id it does not hold.
		AchivementData achivementData = TMonoSingleton<LogicDataManager>.Instance.AchivementDataStorage.AchivementDataDict[m_achivementId];
		
		m_icon.sprite2D = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(ResourcePath.kAchievementIconPath + achivementData.icon);
		m_icon.MakePixelPerfect();

		// The prefab path is built from the star value, so star 3 loads Prefabs/UI/Star3. Each
		// Initialize call adds another instance under PanelStar.
		GameObject star = Instantiate(TMonoSingleton<ResourceManager>.Instance.Load<Object>("Prefabs/UI/Star" + achivementData.star)) as GameObject;
		star.transform.parent = m_panelStar.transform;
		star.transform.localPosition = new Vector3();
		star.transform.localScale = new Vector3(1,1,1);
	
		UpdateStatus();
	}
	public void UpdateStatus()
	{
		// The Locked overlay stays visible until IsAchivementClear returns true for this id.
		if(!TMonoSingleton<UserManager>.Instance.IsAchivementClear(m_achivementId))
		{
			m_locked.SetActive(true);
		}
		else
		{
			m_locked.SetActive(false);
		}
	}
	#region GUI_Event
	public void OnClickBt()
	{
		TMonoSingleton<UIManager>.Instance.UIAchivementSpecify.Open(m_achivementId);
	}
	#endregion
	#endregion
}
