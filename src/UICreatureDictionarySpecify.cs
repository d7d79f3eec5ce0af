/*
 * Shows a detail panel for one creature dictionary entry. The entry id leads to a creature record
 * whose name and description keys are resolved through the string bag. The portrait sprite is
 * loaded from the creature portrait path plus the entry's portrait name. Opening shows a bottom
 * banner ad and closing hides it.
 */
using UnityEngine;
using PelbeLor;

public class UICreatureDictionarySpecify : UIBase
{
	UILabel m_lbName;
	UILabel m_lbDesc;
	UI2DSprite m_portrait;

	bool m_isIntialized;

	public void Intialize()
	{
		m_lbDesc = transform.FindChild( "LbDesc" ).GetComponent<UILabel>();
		m_lbName = transform.FindChild( "LbName" ).GetComponent<UILabel>();
		m_portrait = transform.FindChild( "Portrait" ).GetComponent<UI2DSprite>();

		m_isIntialized = true;
	}

	public void Open( int creatureDictionaryId )
	{
		if( m_isIntialized == false )
			Intialize();
		// Both lookups use the dictionary indexer, so an unknown entry id or creature id throws
		// before anything is shown.
		CreatureDictionaryData creatureDictionaryData = LogicDataManager.Instance.CreatureDictionaryDataStorage.CreatureDictionaryDataDict[ creatureDictionaryId ];
		CreatureData creatureData = LogicDataManager.Instance.CreatureDataStorage.CreatureDataDict[ creatureDictionaryData.creatureId ];

		m_lbName.text = LogicDataManager.Instance.StringBagStorage.GetString( creatureData.name );
		m_lbDesc.text = LogicDataManager.Instance.StringBagStorage.GetString( creatureData.specify );

		m_portrait.sprite2D = ResourceManager.Instance.Load<Sprite>( ResourcePath.kCreaturePortraitPath + creatureDictionaryData.portrait );

		gameObject.SetActive( true );
		SPASAdManager.Instance.ShowAdMobBanner( TextAnchor.LowerCenter );
	}

	public override void Close()
	{
		gameObject.SetActive( false );
		SPASAdManager.Instance.HideAdMobBanner();
	}

	/// <summary>
	/// Overrides the UIBase depth with a fixed value of 2 for this panel.
	/// </summary>
	public override int GetDepth()
	{
		return 2;
	}
}
