// Plain stand-in for the ad service: no ads are fetched or shown; each call prints one line
// saying what it would do. Nothing here sets the remove-ads purchase key.
using System;

public enum MoPubAdPosition { topLeft }

public static class MoPubAds
{
    /// <summary>
    /// PlayerPrefs key; 1 means the player bought the removal of ads.
    /// </summary>
    public const string _RemoveAdPrefs = "RemoveAds";
    public const string _bannerAdUnitId = "banner";
    public const string _interstitialOnStartId = "interstitial-start";
    public const string _interstitialOnGpEndId = "interstitial-gameplay-end";

    public static void initBanner(string adUnitId, MoPubAdPosition position) => Console.WriteLine($"ad: set up banner {adUnitId} at {position}");

    public static void loadAd(string adUnitId) => Console.WriteLine($"ad: load {adUnitId}");

    public static void showAd(string adUnitId) => Console.WriteLine($"ad: show {adUnitId}");

    public static void showBanner() => Console.WriteLine("ad: show banner");

    public static void hideBanner() => Console.WriteLine("ad: hide banner");
}
