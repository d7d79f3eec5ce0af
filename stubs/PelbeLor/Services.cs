// Stand-ins for the outside services (ads, store, sign-in, social posting; not rebuilt). None has a
// network behind it: each keeps what it was asked, and the store never takes payment on its own.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using PelbeLor.Library.Unity;

namespace PelbeLor
{
	public class SPASAdManager : TMonoSingleton<SPASAdManager>
	{
		public int moreAppsRequests;
		public ShowResult videoResult = ShowResult.Finished;

		public void ShowAdMobBanner(TextAnchor anchor) { }

		public void HideAdMobBanner() { }

		public void ShowAdMobMiddleBanner() { }

		public void HideAdMobMiddleBanner() { }

		public void ShowUnityAds(string zoneId, ShowOptions options)
		{
			if (options.resultCallback != null) options.resultCallback(videoResult);
		}

		public void ShowChartBoostMoreApps() { moreAppsRequests++; }
	}

	public class PurchaseManager : TMonoSingleton<PurchaseManager>
	{
		public const string kNoAdsId = "noads";

		public List<string> requests = new List<string>();
		public int restoreRequests;
		public Action<string> onPurchased;
		List<string> m_paid = new List<string>();

		public void Purchase(string productId) { requests.Add(productId); }

		public void PurchaseNoAds() { Purchase(kNoAdsId); }

		public bool IsNoAdsPurchased() { return m_paid.Contains(kNoAdsId); }

		public void Restore() { restoreRequests++; }

		public void CompletePurchaseForTest(string productId)
		{
			m_paid.Add(productId);
			if (onPurchased != null) onPurchased(productId);
		}
	}

	public class GameServiceManager : TMonoSingleton<GameServiceManager>
	{
		public bool isConnected;
		public List<string> requests = new List<string>();

		public void Login() { isConnected = true; }

		public void Logout() { isConnected = false; }

		public void ShowLeaderBoardsUI() { requests.Add("leaderboards"); }

		public void ShowAchivmentsUI() { requests.Add("achievements"); }
	}

	public enum ShareType { kTwitter, kFacebook }

	public class ShareManager : TMonoSingleton<ShareManager>
	{
		public List<string> posts = new List<string>();
		public int cancels;

		public bool IsBonusShareEnable() { return true; }

		public void BonusShare(ShareType type, string message, Texture2D texture) { posts.Add(type + ": " + message); }

		public void CancelBonusShare() { cancels++; }
	}
}
