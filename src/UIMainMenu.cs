/*
 * Main menu buttons. Initialize picks the game-service button icon for the platform and hides the
 * no-ads button once that purchase exists. Each click handler only opens a panel through UIManager
 * or starts a purchase or ad call.
 */
using UnityEngine;
using PelbeLor;
using PelbeLor.Library.Unity;

public class UIMainMenu : MonoBehaviour {

	public void Initialize()
    {
        // Android loads one sprite and every other platform loads another. MakePixelPerfect
        // resizes the icon to fit the new sprite.
        if (Application.platform == RuntimePlatform.Android)
        {

            UI2DSprite gpsIcon = transform.FindChild("BtGamCenter/Icon").GetComponent<UI2DSprite>();
            gpsIcon.sprite2D = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(ResourcePath.kUISpritePath + "googleplay");
            gpsIcon.MakePixelPerfect();
        }
        else
        {
            UI2DSprite gpsIcon = transform.FindChild("BtGamCenter/Icon").GetComponent<UI2DSprite>();
            gpsIcon.sprite2D = TMonoSingleton<ResourceManager>.Instance.Load<Sprite>(ResourcePath.kUISpritePath + "gamecenter");
            gpsIcon.MakePixelPerfect();
        }
        if (TMonoSingleton<PurchaseManager>.Instance.IsNoAdsPurchased())
        {
        	transform.FindChild("BtNoAds").gameObject.SetActive(false);
        }
    }

    public void OnClickBtStatus()
    {
        TMonoSingleton<UIManager>.Instance.UIStatus.Open();
    }

	public void OnClickBtAchivement()
    {
        TMonoSingleton<UIManager>.Instance.UIAchivement.Open();
    }
	
	public void OnClickBtDictionary()
    {
        TMonoSingleton<UIManager>.Instance.UICreatureDictionary.Open();
    }

    public void OnClickBtOption()
    {
        TMonoSingleton<UIManager>.Instance.UISetting.Open();
    }

	public void OnClickBtGameCenter()
    {
        TMonoSingleton<UIManager>.Instance.UIGameService.Open();
    }

    /// <summary>
    /// Starts the no-ads purchase. The button is hidden only in Initialize, not here.
    /// </summary>
    public void OnClickBtNoAds()
    {
        TMonoSingleton<PurchaseManager>.Instance.PurchaseNoAds();
    }

    public void OnClickBtMore()
    {
        TMonoSingleton<SPASAdManager>.Instance.ShowChartBoostMoreApps();
    }

}
