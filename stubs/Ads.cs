// Stand-ins for the ad networks (Chartboost, Google Mobile Ads, AdColony, Unity Ads); not the SDKs.
// No ad is fetched or shown: each call logs what it does, and a shown ad ends at once.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public enum CBImpressionError { NoAdFound }

    public class CBLocation
    {
        readonly string _name;
        CBLocation(string name) { _name = name; }
        public static readonly CBLocation GameOver = new CBLocation("GameOver"), Quit = new CBLocation("Quit"),
            MainMenu = new CBLocation("MainMenu"), LevelComplete = new CBLocation("LevelComplete");
        public override string ToString() => _name;
    }

    /// <summary>A cache call caches an ad for its location; a show uses it up and at once reports it closed or completed.</summary>
    public static class Chartboost
    {
        internal static readonly HashSet<string> cached = new HashSet<string>();
        public static event Action<CBLocation> didDismissInterstitial, didClickInterstitial, didCloseInterstitial;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;

        public static void setAutoCacheAds(bool on) { Debug.Log("Chartboost.setAutoCacheAds " + on); }
        public static void cacheInterstitial(CBLocation l) { Cache("interstitial " + l); }
        public static void cacheRewardedVideo(CBLocation l) { Cache("rewarded video " + l); }
        public static bool hasInterstitial(CBLocation l) => cached.Contains("interstitial " + l);
        public static bool hasRewardedVideo(CBLocation l) => cached.Contains("rewarded video " + l);
        public static void showInterstitial(CBLocation l)
        {
            Show("interstitial " + l);
            didCloseInterstitial?.Invoke(l);
        }
        public static void showRewardedVideo(CBLocation l)
        {
            Show("rewarded video " + l);
            didCompleteRewardedVideo?.Invoke(l, 1);
        }

        static void Cache(string ad)
        {
            cached.Add(ad);
            Debug.Log("Chartboost caches " + ad);
        }
        static void Show(string ad)
        {
            cached.Remove(ad);
            Debug.Log("Chartboost shows " + ad);
        }
    }
}

namespace GoogleMobileAds.Api
{
    public enum AdSize { Banner }
    public enum AdPosition { Bottom }
    public class InterstitialAd { }
    public class AdRequest { public class Builder { public AdRequest Build() => new AdRequest(); } }

    public class BannerView
    {
        readonly string _unit;
        public BannerView(string unitId, AdSize size, AdPosition position) { _unit = unitId; }
        public void LoadAd(AdRequest request) { Debug.Log("BannerView.LoadAd " + _unit); }
        public void Show() { Debug.Log("BannerView.Show"); }
        public void Hide() { Debug.Log("BannerView.Hide"); }
    }
}

/// <summary>A configured zone always has a video; showing it reports a finished video.</summary>
public static class AdColony
{
    public delegate void AdColonyV4VCResult(bool success, string name, int amount);
    public static AdColonyV4VCResult OnV4VCResult;
    internal static string[] zones = new string[0];

    public static void Configure(string options, string appId, params string[] zoneIds)
    {
        zones = zoneIds;
        Debug.Log("AdColony.Configure " + appId);
    }
    public static bool IsV4VCAvailable(string zone) => Array.IndexOf(zones, zone) >= 0;
    public static bool ShowV4VC(bool popup, string zone)
    {
        Debug.Log("AdColony shows video " + zone);
        OnV4VCResult?.Invoke(true, zone, 1);
        return true;
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }
    public class ShowOptions { public Action<ShowResult> resultCallback; }

    /// <summary>The game never initialises Unity Ads, so no placement is ready and a show fails.</summary>
    public static class Advertisement
    {
        public static bool IsReady(string placement) => false;
        public static void Show(string placement, ShowOptions options)
        {
            Debug.Log("Advertisement.Show " + placement + ": not initialised");
            options.resultCallback?.Invoke(ShowResult.Failed);
        }
    }
}
