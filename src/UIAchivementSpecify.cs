/*
 * Detail popup for a single achievement. Open looks up the achievement's data, loads its icon,
 * lights the star marker matching its star value and fills the description, reward and progress
 * labels. It then shows the popup together with a bottom-centre banner ad. Close turns off the
 * same star using the stored data and hides the popup and the banner, so each Close must follow
 * the Open that lit the star.
 */
using UnityEngine;
using PelbeLor;
using System.Collections.Generic;
using PelbeLor.Library.Unity;

public class UIAchivementSpecify : UIBase {
	
	private UILabel m_lbDesc;
	private UILabel m_lbReward;
	private UILabel m_lbProgress;
	private UI2DSprite m_icon;
	/// <summary>
	/// Maps star values 1 to 10 to their star objects under Icon/PanelStar.
	/// </summary>
	private Dictionary<int, GameObject> m_star;
	private bool m_isInitialized;
	private AchivementData m_achivementData;
	
	
	public void Intialize(){
		m_lbDesc = transform.FindChild("LbDesc").GetComponent<UILabel>();
		m_lbReward = transform.FindChild("LbReward").GetComponent<UILabel>();
		m_lbProgress = transform.FindChild("LbProgress").GetComponent<UILabel>();
		m_icon = transform.FindChild("Icon").GetComponent<UI2DSprite>();
		m_star = new Dictionary<int, GameObject>();
		m_star.Add(1,transform.FindChild("Icon/PanelStar/Star1").gameObject);
		m_star.Add(2,transform.FindChild("Icon/PanelStar/Star2").gameObject);
		m_star.Add(3,transform.FindChild("Icon/PanelStar/Star3").gameObject);
		m_star.Add(4,transform.FindChild("Icon/PanelStar/Star4").gameObject);
		m_star.Add(5,transform.FindChild("Icon/PanelStar/Star5").gameObject);
		m_star.Add(6,transform.FindChild("Icon/PanelStar/Star6").gameObject);
		m_star.Add(7,transform.FindChild("Icon/PanelStar/Star7").gameObject);
		m_star.Add(8,transform.FindChild("Icon/PanelStar/Star8").gameObject);
		m_star.Add(9,transform.FindChild("Icon/PanelStar/Star9").gameObject);
		m_star.Add(10,transform.FindChild("Icon/PanelStar/Star10").gameObject);
		
	}
	
	public void Open(int achivementId){
		if(!m_isInitialized) Intialize();
		
		// An id missing from the achievement table throws here.
		m_achivementData = LogicDataManager.Instance.AchivementDataStorage.AchivementDataDict[achivementId];
		
		m_icon.sprite2D = ResourceManager.Instance.Load<Sprite>(ResourcePath.kAchievementIconPath + m_achivementData.icon);
		m_icon.MakePixelPerfect();
		
		// The star value must be between 1 and 10, or this lookup throws.
		m_star[m_achivementData.star].SetActive(true);
		
		// The achievement's factor is passed to GetString as a second argument together with the
		// description key.
		m_lbDesc.text = LogicDataManager.Instance.StringBagStorage.GetString(m_achivementData.desc, m_achivementData.factor.ToString() );

		// Uses only the first passive component. For example, a factor of 15 yields "+15% "
		// followed by the localized reward name.
		m_lbReward.text = "+" + m_achivementData.passiveComponent[0].factor.ToString("F0") + "% " + LogicDataManager.Instance.StringBagStorage.GetString(m_achivementData.reward);
		
		float progress = AchivementManager.Instance.GetProgress(m_achivementData.achivementId);
		// A progress of 100 or more shows "complete". Otherwise, a current value of 30 at 60%
		// progress shows the localized "progress" text followed by " : 30 (60%)".
		if(100 <= progress) m_lbProgress.text = LogicDataManager.Instance.StringBagStorage.GetString("complete");
		else m_lbProgress.text = LogicDataManager.Instance.StringBagStorage.GetString("progress") + " : " 
							+ UserManager.Instance.GetAchivementValue(m_achivementData.achivementType).ToString()
							+ " (" + progress.ToString("F0") + "%)";
		gameObject.SetActive(true);

		// The banner stays visible while the popup is open, and Close hides it.
		TMonoSingleton<SPASAdManager>.Instance.ShowAdMobBanner(TextAnchor.LowerCenter);
	}
	
	public override void Close(){
		m_star[m_achivementData.star].SetActive(false);
		gameObject.SetActive(false);
		TMonoSingleton<SPASAdManager>.Instance.HideAdMobBanner();
	}
	
	public override int GetDepth ()
	{
		return 2;
	}
}
