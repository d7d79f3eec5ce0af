/*
 * Shows one creature dictionary card. Initialize caches the card and portrait sprites and loads
 * both card backs. UpdateStatus then chooses between them by whether the user has the entry. A
 * discovered card shows the unlocked back and the creature's portrait from
 * CreatureDictionaryDataDict. An undiscovered card shows the locked back with the portrait hidden,
 * and clicks open the detail view only for discovered entries.
 */
using UnityEngine;
using PelbeLor.Library.Unity;

public class UIItemCreatureDictionary : MonoBehaviour
{
	#region Variable
	private UI2DSprite m_card;
	private UI2DSprite m_portrait;
	private Sprite m_unlockedCard;
	private Sprite m_lockedCard;
	private int m_creatureDictionaryId;
	#endregion
	#region Function
	public void Initialize(int creatureDictionaryId)
	{
		m_creatureDictionaryId = creatureDictionaryId;
		
		// The card sprite is on this object itself, while the portrait is a child.
		m_card = GetComponent<UI2DSprite>();
		m_portrait = transform.FindChild("Portrait").GetComponent<UI2DSprite>();

		m_unlockedCard = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>("Sprites/UI/card00");
		m_lockedCard = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>("Sprites/UI/card01");
		
		UpdateStatus();
	}
	public void UpdateStatus()
	{
		if(!TMonoSingleton<UserManager>.Instance.IsCreatureDictionaryExists(m_creatureDictionaryId))
		{
			m_card.sprite2D = m_lockedCard;
			m_portrait.gameObject.SetActive(false);
		}
		else
		{
			m_card.sprite2D = m_unlockedCard;
			m_portrait.gameObject.SetActive(true);
			
			// Looked up only for discovered entries, so an undiscovered id needs no data row here.
			CreatureDictionaryData creatureDictionaryData = TMonoSingleton<LogicDataManager>.Instance.CreatureDictionaryDataStorage.CreatureDictionaryDataDict[m_creatureDictionaryId];
			
			m_portrait.sprite2D = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(ResourcePath.kCreaturePortraitPath + creatureDictionaryData.portrait);
		}
	}
	#region GUI_Event
	public void OnClickBt()
	{
		// Checks the user's data again at click time rather than relying on the card state
		// UpdateStatus last drew.
		if(TMonoSingleton<UserManager>.Instance.IsCreatureDictionaryExists(m_creatureDictionaryId))
		{
			TMonoSingleton<UIManager>.Instance.UICreatureDictionarySpecify.Open(m_creatureDictionaryId);
		}
	}
	#endregion
	#endregion
}
