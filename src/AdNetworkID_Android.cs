using UnityEngine;
using ChartboostSDK;

/// <summary>
/// The ad ids for Android, and the start of the network that AdNetwork shows from. The AdMob ids
/// are Google's published test ids, not any real account's; the Heyzap id is a placeholder.
/// </summary>
public class AdNetworkID_Android : MonoBehaviour {
	public static string appId = "ca-app-pub-3940256099942544~3347511713";
	public static string bannerId = "ca-app-pub-3940256099942544/6300978111";
	public static string interstitialId = "ca-app-pub-3940256099942544/1033173712";
	public static string HEYZAP_PUBLISHER_ID = "HEYZAP_PUBLISHER_ID_PLACEHOLDER";

	/// <summary>
	/// Caches Chartboost's Default interstitial, which AdNetwork.showChartboost shows.
	/// </summary>
	public static void LoadAdNetworks () {
		Chartboost.cacheInterstitial(CBLocation.Default);
	}
}
