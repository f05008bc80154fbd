using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

/// <summary>
/// Ads and store pages for every scene: AdMob's interstitial and banner, the Unity ad, Rate us and
/// More games. The ad unit ids are placeholders.
/// </summary>
public class TsAdsManager : MonoBehaviour {

	const string InterstitialId = "interstitial";
	const string BannerId = "banner";

	static InterstitialAd interstitial;
	static BannerView banner;

	// Requests an interstitial so it is ready when a scene shows it.
	public static void InitializeAdmobInterstitial()
	{
		interstitial = new InterstitialAd(InterstitialId);
		interstitial.OnAdFailedToLoad += (sender, args) => Debug.Log("Interstitial failed to load: " + args.Message);
		interstitial.LoadAd(new AdRequest());
	}

	public static void ShowAdmobInterstitial()
	{
		if (interstitial == null || !interstitial.IsLoaded())
			InitializeAdmobInterstitial();
		if (interstitial.IsLoaded())
			interstitial.Show();
	}

	static BannerView Banner()
	{
		if (banner == null)
		{
			banner = new BannerView(BannerId);
			banner.LoadAd(new AdRequest());
		}
		return banner;
	}

	public static void HideAdmob()
	{
		Banner().Hide();
	}

	public static void VisibleAdmob()
	{
		Banner().Show();
	}

	public static void ShowUnityAd()
	{
		Advertisement.Show();
	}

	public static void RateUs()
	{
		Application.OpenURL("market://details?id=" + Application.identifier);
	}

	public static void LoadMoreFun()
	{
		Application.OpenURL("market://search?q=pub:" + Application.companyName);
	}
}
