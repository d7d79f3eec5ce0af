/*
 * Shows a share popup for one dungeon. Open fills the labels with the dungeon's boss name,
 * portrait and gold reward, and caches the posting message and reward amount. The Twitter and
 * Facebook buttons pass that message and the portrait texture to ShareManager.BonusShare, add the
 * cached gold to the user, refresh the hero currency display and hide the popup. Closing by button
 * or back key calls CancelBonusShare instead.
 */
using UnityEngine;
using PelbeLor;
using PelbeLor.Library;
using PelbeLor.Library.Data;
using PelbeLor.Library.Unity;

public class UIShare : UIBase
{	
	UILabel m_lbTitle;
	UILabel m_lbDesc;
	UILabel m_lbFacebook;
	UILabel m_lbTwitter;
	UI2DSprite m_portrait;
	UILabel m_lbReward;
	
	bool m_isInitialized;
	int m_dungeonId;
	
	string m_postingMessage;
	
	BigInteger m_reward;
		
	public void Initialize()
	{
		m_lbTitle = transform.FindChild("LbTitle").GetComponent<UILabel>();
		m_lbDesc = transform.FindChild("LbDesc").GetComponent<UILabel>();
        m_lbTwitter = transform.FindChild("BtTwitter/LbTitle").GetComponent<UILabel>();		

		m_portrait = transform.FindChild("Portrait").GetComponent<UI2DSprite>();
		m_lbReward = transform.FindChild("LbReward").GetComponent<UILabel>();
		m_isInitialized = true;
	}
	
	public void Open(int dungeonId)
	{
		if(!m_isInitialized)
		{
			Initialize();
		}
		
		m_dungeonId = dungeonId;
		
		UpdateStatus();
		
		this.gameObject.SetActive(true);	
	}
	
	public void UpdateStatus()
	{
		DungeonData dungeonData = LogicDataManager.Instance.DungeonDataStorage.DungeonDataDict[m_dungeonId];	
		
		CreatureData creatureData = LogicDataManager.Instance.CreatureDataStorage.CreatureDataDict[dungeonData.bossId];
		
		string creatureName = LogicDataManager.Instance.StringBagStorage.GetString(creatureData.name);		
		m_lbTitle.text = LogicDataManager.Instance.StringBagStorage.GetString("share.title", creatureName);
		m_lbDesc.text = LogicDataManager.Instance.StringBagStorage.GetString("share.message");
		// For a rewardMoney of 500 this reads "500 ", then the localized gold word, then "!".
		m_lbReward.text = dungeonData.rewardMoney.ToString() + " " + LogicDataManager.Instance.StringBagStorage.GetString("currency.gold") + "!";
		
		// Android gets the google posting text; every other platform, including the editor, gets
		// the ios text.
		if(Application.platform == RuntimePlatform.Android)
		{
			m_postingMessage = LogicDataManager.Instance.StringBagStorage.GetString ("share.posting.google",creatureName);    			
		}
		else
		{
			m_postingMessage = LogicDataManager.Instance.StringBagStorage.GetString ("share.posting.ios",creatureName);  			
		}
		
		// The portrait comes from the creature dictionary entry that CreatureDictionaryManager
		// maps from the boss id, not from the creature data itself.
		CreatureDictionaryData creatureDictionaryData = LogicDataManager.Instance.CreatureDictionaryDataStorage.CreatureDictionaryDataDict[TMonoSingleton<CreatureDictionaryManager>.Instance.GetCreatureDictionaryId(dungeonData.bossId)];
		
		m_portrait.sprite2D = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(ResourcePath.kCreaturePortraitPath + creatureDictionaryData.portrait);
		
		m_reward = dungeonData.rewardMoney;
	}
	
	public override void Close()
	{
		this.gameObject.SetActive(false);
	}
		
	public void OnClickBtTwitter()
	{       
		TMonoSingleton<ShareManager>.Instance.BonusShare(ShareType.kTwitter, m_postingMessage, m_portrait.sprite2D.texture);
		
		// Gold is added right after the share call; no result from BonusShare is read here.
		this.getReward();
		
		this.Close();
	}
	
	public void OnClickBtFacebook()
	{     	
		TMonoSingleton<ShareManager>.Instance.BonusShare(ShareType.kFacebook, m_postingMessage, m_portrait.sprite2D.texture);
		
		this.getReward();

		this.Close();
	}
	
	public void OnClickBtClose()
	{		
		TMonoSingleton<ShareManager>.Instance.CancelBonusShare();
		
		this.Close();
	}

	void getReward()
	{
		TMonoSingleton<UserManager>.Instance.ChangeGold(m_reward);
		TMonoSingleton<UIManager>.Instance.Hero.UpdateCurrency();			
	}
	
	#region implemented abstract members of UIBase

	/// <summary>
	/// While the popup is shown, the back key acts like the close button and reports the press as
	/// handled; when hidden, it returns false and leaves the key to others.
	/// </summary>
	public override bool OnBackPressed ()
	{			
		if(IsActive())
		{
			OnClickBtClose();
			
			return true;
		}
		
		return false;
	}

	#endregion
}
