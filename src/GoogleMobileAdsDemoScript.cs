using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Requests and shows the AdMob banner and interstitial for the menus and the level dialogs.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour {
	static BannerView bannerView;
	static InterstitialAd interstitial;

	public static void RequestBanner () {
		bannerView = new BannerView(AdNetworkID_Android.bannerId, AdSize.Banner, AdPosition.Bottom);
		bannerView.LoadAd(new AdRequest.Builder().Build());
	}

	public static void RequestInterstitial () {
		interstitial = new InterstitialAd(AdNetworkID_Android.interstitialId);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	/// <summary>
	/// Shows the interstitial only once it is loaded; nothing shows before a request.
	/// </summary>
	public static void ShowInterstitial () {
		if(interstitial != null && interstitial.IsLoaded()){
			interstitial.Show();
		}
	}
}
