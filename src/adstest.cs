/*
 * A lazily created singleton wraps AdMob, Chartboost, Unity Ads, AdColony and AppLovin ads. Six
 * setup methods read PlayerPrefs "UserBasedADS" and pass a no-consent setting to the SDK when it
 * is 0; any other value grants consent. ShowBanner, HideBannerAd and Show_AdmobInterstitial use
 * objects created by InitBannerAds and InitInterstitial, so those must run first.
 */
using System.Collections.Generic;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using System;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SceneManagement;
using AdColony;

public class adstest
{
    BannerView bannerView;
    GoogleMobileAds.Api.InterstitialAd interstitial;
  

   
    private AdColony.InterstitialAd _ad;
    
    private static adstest _instance = null;
    const string RewardedPlacementId = "rewardedVideo";

    private static Action<AdColony.InterstitialAd> ei;

    /// <summary>
    /// Builds the single instance with new on first access and returns that same instance
    /// afterwards.
    /// </summary>
    public static adstest Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new adstest();

                return _instance;
            }
            else
            {
                return _instance;
            }
        }
    }


    //************************NotificationchartBoost

    public static void Set_notifYRepeating()
    {
    }
    //***************************************Admob**********************

    public void InitGoogleAdsSDK()
    {
        
        MobileAds.Initialize(AddIds.AdmobappID);

      
    }

    //***************************************************************************/

    public void InitBannerAds()
    {
        if (Application.platform == RuntimePlatform.Android)
        {

            // Create a 320x50 banner at the top of the screen.
            bannerView = new BannerView(AddIds.AdmobBannerId, AdSize.Banner, AdPosition.TopLeft);

            // Create an empty ad request.

            AdRequest request;
            // UserBasedADS is 0 both when set so and when the key is missing, which is GetInt's
            // default. In that case the request carries the "npa" extra set to "1"; otherwise a
            // plain request is built.
            if (PlayerPrefs.GetInt("UserBasedADS") == 0)
            {
                request = new AdRequest.Builder().AddExtra("npa", "1").Build();
   
            }
            else
            {
                 request = new AdRequest.Builder().Build();
            }

   

            // Load the banner with the request.
            bannerView.LoadAd(request);
        }



    }


	public void Set_chartboostConcent()
	{
		if (PlayerPrefs.GetInt("UserBasedADS") == 0) {
			ChartboostSDK.Chartboost.restrictDataCollection (true);
		} else {
			ChartboostSDK.Chartboost.restrictDataCollection (false);
		}
	}

    public void InitChartBoost()
    {

        if (Application.platform == RuntimePlatform.Android)
        {
            // Caches a Chartboost interstitial at the default location so ShowChartBoost has one
            // to display.
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
        }
    }

    public void ShowChartBoost()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);

        }
    }







    public void ShowBanner()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            bannerView.Show();
        }

    }
    public void HideBannerAd()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Destroys the banner rather than hiding it; showing one again needs a new banner from
            // InitBannerAds.
            bannerView.Destroy();
        }

    }

    //*******************************************************


    public void InitInterstitial()
    {
        // Each call creates a new InterstitialAd and starts loading it with the same consent rule
        // as the banner.
        interstitial = new GoogleMobileAds.Api.InterstitialAd(AddIds.AdmobInterstitialId);
        // Create an empty ad request.
        AdRequest request;
        if (PlayerPrefs.GetInt("UserBasedADS") == 0)
        {
            request = new AdRequest.Builder().AddExtra("npa", "1").Build();
        }
        else
        {
            request = new AdRequest.Builder().Build();
        }

        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }
    public void Show_AdmobInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            // An AdMob interstitial shows only once, so a new one is loaded right after showing;
            // if none is loaded yet, nothing happens.
            InitInterstitial();
        }
        else
        {
        }
    }

    //*************unity 
    public void Initunity_videoAd()
    {
        // Unity Ads consent goes in "gdpr" metadata as "false" for flag 0 and "true" otherwise,
        // and it is applied before Initialize.
        MetaData gdprMetaData = new MetaData("gdpr");
        if (PlayerPrefs.GetInt("UserBasedADS") == 0)
        {
            gdprMetaData.Set("consent", "false");
        }
        else
        {
            gdprMetaData.Set("consent", "true");
        }

// apply metaData
        Advertisement.SetMetaData(gdprMetaData);
        Advertisement.Initialize(AddIds.UnityAdId);
    }
    /// <summary>
    /// Coroutine that yields one frame at a time until Unity Ads reports it is initialized, then
    /// shows the default placement. A MonoBehaviour has to start it, because adstest is not one.
    /// </summary>
    public IEnumerator Show_unity_videoAd()
    {
        while (!Advertisement.isInitialized)
        {
            yield return null;
        }
        Advertisement.Show();
    }
    //*************unity

    //******************************************ADcolony************

    public void InitAdcolony()
    {

        AdColony.AppOptions appOptions = new AppOptions();
        appOptions.UserId = "foo";
        // AdColony is marked as GDPR-required and given consent string "0" or "1" from the same
        // flag.
        appOptions.GdprRequired = true;
        if (PlayerPrefs.GetInt("UserBasedADS") == 0)
        {
            appOptions.GdprConsentString = "0";
        }
        else
        {
            appOptions.GdprConsentString = "1";
        }

        appOptions.AdOrientation = AdOrientationType.AdColonyOrientationAll;
        string[] allZoneIds = new String[]{AddIds.AdcolonyZoneID, "zone_id_2"};

        AdColony.Ads.Configure(AddIds.AdcolonyAppID, appOptions, allZoneIds);

        
    }
    public void RegisterForAdsCallbacks()
    {

        // A filled request stores its ad in _ad for PlayAd, and an expiring ad triggers a new
        // request for its zone; each call to this method adds both handlers again.
        AdColony.Ads.OnRequestInterstitial += (AdColony.InterstitialAd ad) =>
        {

            _ad  = ad;

        };

        AdColony.Ads.OnExpiring += (AdColony.InterstitialAd ad) =>
        {

            
            AdColony.Ads.RequestInterstitialAd(ad.ZoneId, null);

        };
}
    public void RequestAd()
    {
        AdColony.Ads.RequestInterstitialAd(AddIds.AdcolonyZoneID, null);
    }
    public void PlayAd()
    {
        // _ad stays null until a request fills, so PlayAd does nothing before then.
        if (_ad != null)
        {
            AdColony.Ads.ShowAd(_ad);
        }

    }

    //**********************************adcolonyend
    /// UNITY VIDEO REWARDEd

    public IEnumerator ShowRewardedAd(Action<ShowResult> callBack)
    {
        // The caller's callback receives the ShowResult once the "rewardedVideo" placement has
        // been shown after initialization.
        ShowOptions options = new ShowOptions();
        options.resultCallback = callBack;
        

        while (!Advertisement.isInitialized)
        {
            yield return null;
        }
        Advertisement.Show(RewardedPlacementId, options);
    }


    //********************applovinmax******

    public void Init_AppLovin_SDK()
    {

        AppLovin.InitializeSdk();
        if (PlayerPrefs.GetInt("UserBasedADS") == 0)
        {
            AppLovin.SetHasUserConsent("false");
        }
        else
        {
            AppLovin.SetHasUserConsent("true");
        }
        
    }


    public void Init_Show_preload_Interstitial()
    {
        // Load the first interstitial

        AppLovin.PreloadInterstitial(null);
    }


    public void Show_Applovin_interstitial()
    {

        // Shows only when a preloaded interstitial is ready; no new preload is started here.
        if (AppLovin.HasPreloadedInterstitial(null))
        {
            AppLovin.ShowInterstitial();
        }
        else
        {
        }
    }




}
