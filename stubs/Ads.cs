// Stand-ins for the ad SDKs (AdMob, Chartboost, Unity Ads, AdColony, AppLovin), which are not
// rebuilt here: no network. A load or request succeeds at once, and each call that a device would
// show prints one line with what the game handed over.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GoogleMobileAds.Common { public static class Marker { } }

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Console.WriteLine($"AdMob initialised: {appId}");
    }

    public enum AdPosition { TopLeft }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public readonly Dictionary<string, string> Extras = new Dictionary<string, string>();
        public override string ToString() => string.Concat(Extras.Select(e => $" {e.Key}={e.Value}"));

        public class Builder
        {
            readonly AdRequest request = new AdRequest();
            public Builder AddExtra(string key, string value) { request.Extras[key] = value; return this; }
            public AdRequest Build() => request;
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        /// <summary>
        /// The size and position are dropped; the AdMob SDK uses them to size the banner and place
        /// it on screen.
        /// </summary>
        public BannerView(string adUnitId, AdSize size, AdPosition position) => this.adUnitId = adUnitId;
        public void LoadAd(AdRequest request) => Console.WriteLine($"AdMob banner loaded: {adUnitId}{request}");
        public void Show() => Console.WriteLine("AdMob banner shown");
        public void Destroy() => Console.WriteLine("AdMob banner destroyed");
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;
        public void LoadAd(AdRequest request) { loaded = true; Console.WriteLine($"AdMob interstitial loaded: {adUnitId}{request}"); }
        public bool IsLoaded() => loaded;
        public void Show() => Console.WriteLine("AdMob interstitial shown");
    }
}

namespace ChartboostSDK
{
    public enum CBLocation { Default }

    public static class Chartboost
    {
        public static void restrictDataCollection(bool restrict) => Console.WriteLine($"Chartboost restrictDataCollection: {restrict}");
        public static void cacheInterstitial(CBLocation location) => Console.WriteLine($"Chartboost interstitial cached: {location}");
        public static void showInterstitial(CBLocation location) => Console.WriteLine($"Chartboost interstitial shown: {location}");
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public class MetaData
    {
        public readonly string category;
        public readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public MetaData(string category) => this.category = category;
        public void Set(string key, object value) => values[key] = value;
    }

    public static class Advertisement
    {
        /// <summary>
        /// A settable field, so tests can reset it; in Unity Ads this is a read-only property that
        /// the SDK sets.
        /// </summary>
        public static bool isInitialized;

        public static void SetMetaData(MetaData metaData) =>
            Console.WriteLine($"Unity Ads metadata {metaData.category}:{string.Concat(metaData.values.Select(v => $" {v.Key}={v.Value}"))}");

        public static void Initialize(string gameId)
        {
            isInitialized = true;
            Console.WriteLine($"Unity Ads initialised: {gameId}");
        }

        public static void Show() => Console.WriteLine("Unity Ads video shown");

        /// <summary>The video runs to its end, and the callback gets Finished.</summary>
        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine($"Unity Ads video shown: {placementId}");
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

namespace AdColony
{
    public enum AdOrientationType { AdColonyOrientationAll }

    public class AppOptions
    {
        public string UserId, GdprConsentString;
        public bool GdprRequired;
        public AdOrientationType AdOrientation;
    }

    public class InterstitialAd
    {
        public string ZoneId;
    }

    public static class Ads
    {
        /// <summary>The SDK calls these: with a requested ad, and with an ad about to expire.</summary>
        public static Action<InterstitialAd> OnRequestInterstitial, OnExpiring;

        public static void Configure(string appId, AppOptions options, string[] zoneIds) =>
            Console.WriteLine($"AdColony configured: {appId} consent {options.GdprConsentString} zones {string.Join(" ", zoneIds)}");

        /// <summary>
        /// Raises OnRequestInterstitial at once and ignores adOptions; nothing here raises
        /// OnExpiring, which AdColony raises by itself when a cached ad is about to expire.
        /// </summary>
        public static void RequestInterstitialAd(string zoneId, object adOptions)
        {
            Console.WriteLine($"AdColony interstitial requested: {zoneId}");
            OnRequestInterstitial?.Invoke(new InterstitialAd { ZoneId = zoneId });
        }

        public static void ShowAd(InterstitialAd ad) => Console.WriteLine($"AdColony interstitial shown: {ad.ZoneId}");
    }
}

public static class AppLovin
{
    static bool preloaded;

    public static void InitializeSdk() => Console.WriteLine("AppLovin initialised");
    public static void SetHasUserConsent(string consent) => Console.WriteLine($"AppLovin consent: {consent}");
    public static void PreloadInterstitial(string zoneId) { preloaded = true; Console.WriteLine("AppLovin interstitial preloaded"); }
    public static bool HasPreloadedInterstitial(string zoneId) => preloaded;

    /// <summary>An interstitial shows once; another must be preloaded.</summary>
    public static void ShowInterstitial() { preloaded = false; Console.WriteLine("AppLovin interstitial shown"); }
}
