// Stand-in for the Chartboost ads SDK (ChartboostSDK): no ad network can be had here, so no ad is
// fetched or drawn; each call is recorded as a line in UnityEngine.Engine.Calls.
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        readonly string name;

        CBLocation(string name) { this.name = name; }

        public static readonly CBLocation Default = new CBLocation("Default");

        public static CBLocation locationFromName(string name) { return new CBLocation(name); }

        public override string ToString() { return name; }
    }

    public static class Chartboost
    {
        public static void cacheInterstitial(CBLocation location) { Engine.Calls.Add("Chartboost cache " + location); }

        public static void showInterstitial(CBLocation location) { Engine.Calls.Add("Chartboost show " + location); }
    }
}
