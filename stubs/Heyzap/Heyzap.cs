// Stand-in for the Heyzap ads SDK: no ad network can be had here, so no ad is fetched or drawn;
// each call is recorded as a line in UnityEngine.Engine.Calls.
using UnityEngine;

public static class HeyzapAds
{
    public static void start(string publisherId, int options) { Engine.Calls.Add("Heyzap start " + publisherId); }
}

public static class HZInterstitialAd
{
    public static void fetch(string tag) { Engine.Calls.Add("Heyzap fetch " + tag); }

    public static void show(string tag) { Engine.Calls.Add("Heyzap show " + tag); }
}
