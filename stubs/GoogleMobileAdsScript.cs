// Stand-in for the ad service's script (Google Mobile Ads). It shows nothing: it keeps a line for
// each call, for the host's print and the tests.
using System.Collections.Generic;

public static class GoogleMobileAdsScript
{
    public static readonly List<string> Calls = new List<string>();

    public static void RequestInterstitial() { Calls.Add("RequestInterstitial"); }
    public static void ShowInterstitial() { Calls.Add("ShowInterstitial"); }
    public static void ShowBanner() { Calls.Add("ShowBanner"); }
    public static void HideBanner() { Calls.Add("HideBanner"); }
}
