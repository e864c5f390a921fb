using UnityEngine;
using ChartboostSDK;

/// <summary>
/// The menu's links and the Chartboost interstitial. Both links are placeholders, not a real
/// store page or mailbox.
/// </summary>
public class AdNetwork : MonoBehaviour {
	static string moreAppsUrl = "market://search?q=pub:PUBLISHER_NAME_PLACEHOLDER";
	static string feedbackUrl = "mailto:feedback@example.com?subject=Feedback";

	public static void moreAppsLink () {
		Application.OpenURL(moreAppsUrl);
	}

	public static void SendFeedbackMail () {
		Application.OpenURL(feedbackUrl);
	}

	public static void showChartboost (string location) {
		Chartboost.showInterstitial(CBLocation.locationFromName(location));
	}
}
