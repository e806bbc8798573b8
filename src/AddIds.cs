/*
 * Holds Chartboost, AdMob, Unity Ads and AdColony identifiers as constants and static strings.
 * adstest reads the AdMob, Unity Ads and AdColony fields when it initializes and loads ads.
 */
using UnityEngine;

public class AddIds : MonoBehaviour {
    public const string ChartbostAppIdAndroid = "YOUR_CHARTBOOST_APP_ID";
    public const string ChartboostAppSignatureAndroid = "YOUR_CHARTBOOST_APP_SIGNATURE";

    public static string AdmobInterstitialId = "YOUR_ADMOB_INTERSTITIAL_ID";
    public static string AdmobBannerId       = "YOUR_ADMOB_BANNER_ID";
    public static string AdmobappID          = "YOUR_ADMOB_APP_ID";
    public static string UnityAdId           = "YOUR_UNITY_ADS_GAME_ID";
    public static string AdcolonyAppID       = "YOUR_ADCOLONY_APP_ID";
    public static string AdcolonyZoneID      = "YOUR_ADCOLONY_ZONE_ID";
}
