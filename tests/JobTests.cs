/*
 * Drives the game's scripts through Engine and checks the console lines they print and the scene
 * that Engine.Describe reports, one test per job. xUnit builds a new JobTests before each test,
 * and its constructor clears the static state that outlives a test: saved ints, pending
 * coroutines, the Unity Ads flag and AdColony's callbacks. Play feeds events to Engine.Handle, and
 * Capture collects what they print. StartLevel2 goes from the selection scene into level 2 the way
 * a script would, so the level 2 scripts receive Start through the frame that loads them.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// One test a job of the game, each run through the scripts in the scenes that the example's
/// engine builds, from a fresh start at the vehicle selection.
/// </summary>
public class JobTests
{
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        MonoBehaviour.coroutines.Clear();
        // Without this, a flag left true by an earlier test would let the Unity Ads shows run
        // before Initunity_videoAd.
        Advertisement.isInitialized = false;
        // Both are static delegates, so handlers registered in an earlier test would otherwise
        // fire again here.
        AdColony.Ads.OnRequestInterstitial = AdColony.Ads.OnExpiring = null;
    }

    /// <summary>The lines that the events print: sounds played and ads shown.</summary>
    static string[] Play(params string[] events) => Capture(() => Array.ForEach(events, Engine.Handle));

    static string[] Capture(Action action)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        action();
        // Splitting on '\n' with RemoveEmptyEntries gives one entry per printed line, without the
        // empty entry after the final newline.
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// An empty setting reaches Handle as a method name that no script has, so only a frame runs. A
    /// setting such as "Car=1" is saved before LoadLevel records index 2, and Frame then sees
    /// loadedLevel differ from the current level and loads level 2.
    /// </summary>
    static void StartLevel2(string setting = "")
    {
        Engine.Start();
        Engine.Handle(setting);
        Application.LoadLevel(2);
        Engine.Frame();
    }

    // Jobs 1 and 2: the vehicle selection.

    [Fact]
    public void ChoosingAVehicleShowsItsRingAndCraneAndSavesIt()
    {
        // Loading the selection scene prints nothing, and Describe leaves out the Selection object
        // itself.
        Assert.Empty(Capture(Engine.Start));
        Assert.Equal("level 1: ring0 crane0", Engine.Describe());

        // bus2 expects the slide before the touch and saves Car as 1. Going back with bus1 expects
        // the reverse order and saves 0.
        Assert.Equal(new[] { "sound: slide after 0.25 s", "sound: touch" }, Play("bus2"));
        Assert.Equal("level 1: ring1 crane1", Engine.Describe());
        Assert.Equal(1, PlayerPrefs.GetInt("Car"));

        Assert.Equal(new[] { "sound: touch", "sound: slide after 0.25 s" }, Play("bus1"));
        Assert.Equal("level 1: ring0 crane0", Engine.Describe());
        Assert.Equal(0, PlayerPrefs.GetInt("Car"));

        // Choosing the vehicle already chosen plays no slide.
        Assert.Equal(new[] { "sound: touch" }, Play("bus1"));
    }

    [Fact]
    public void SelectLoadsTheGameBehindTheLoadingScreenAndBackLoadsTheMenu()
    {
        Engine.Start();
        var bus = GameObject.Find("Selection").GetComponent<BusSelection>();
        // The method group runs as an Action. Application.LoadLevel only records the index, so
        // level 2 is not built until the Engine.Frame call that follows.
        Assert.Equal(new[] { "sound: touch" }, Capture(bus.selectButton));
        Assert.True(bus.loading.activeSelf);
        Engine.Frame();
        Assert.StartsWith("level 2:", Engine.Describe());

        Engine.Start();
        Assert.Equal(new[] { "sound: touch" }, Play("backButton"));
        // Engine builds no objects for level 0, so nothing follows the colon.
        Assert.Equal("level 0: ", Engine.Describe());
    }

    // Jobs 3 to 6: the gameplay scene.

    [Theory]
    [InlineData("", "textures upperWhite lowerWhite")]
    [InlineData("Car=1", "textures upperYellow lowerYellow")]
    [InlineData("Car=3", "distance 13 height 7")]
    public void TheSavedCarPicksTheSkin(string setting, string shown)
    {
        // With no setting, Car reads 0 from the cleared prefs and the white textures are expected.
        // Car 3 is checked through the follow camera instead: distance 13, height 7.
        StartLevel2(setting);
        Assert.Contains(shown, Engine.Describe());
    }

    [Fact]
    public void TheTrailerHitchesWhenItDrivesIntoTheTruck()
    {
        // Set beforehand so the test can see level 2's Start clear it.
        CamRotation.attached = true;
        StartLevel2();
        Assert.False(CamRotation.attached);
        var truck = GameObject.Find("Truck");
        var trailer = GameObject.Find("Trailer");

        // Engine hands the trailer's collider to every truck script. The test expects the truck at
        // joinedPosition (z 20, yaw 180), a joint to the trailer's body anchored at z -4 with
        // 60-degree swing limits, and a body that is no longer kinematic.
        Assert.Equal(new[] { "sound: jointBeep" }, Play("OnTriggerEnter:Trailer"));
        Assert.Null(trailer.GetComponent<BoxCollider>());
        Assert.Equal(20, truck.transform.position.z);
        Assert.Equal(180, truck.transform.rotation.eulerAngles.y);
        Assert.True(truck.GetComponent<TrailerScript>().enabled);
        var joint = truck.GetComponent<CharacterJoint>();
        Assert.Same(trailer.GetComponent<Rigidbody>(), joint.connectedBody);
        Assert.Equal(-4, joint.anchor.z);
        Assert.Equal(60, joint.swing1Limit.limit);
        Assert.Equal(60, joint.swing2Limit.limit);
        Assert.True(CamRotation.attached);
        Assert.False(joint.connectedBody.isKinematic);
        Assert.Null(GameObject.Find("Near").GetComponent<BoxCollider>());
        // Distance 16 is the hitch.distance that Engine sets, and "target" is the object Engine
        // named so.
        Assert.EndsWith("follow target distance 16 height 7, trailer hitched, waypoints shown", Engine.Describe());
        Assert.True(truck.GetComponent<WayPointChange>().enabled);
    }

    [Fact]
    public void AColliderNotTaggedTrailerHitchesNothing()
    {
        StartLevel2();
        // Near has a collider but the tag Near, so the test expects no sound and no joint.
        Assert.Empty(Play("OnTriggerEnter:Near"));
        Assert.EndsWith("trailer loose", Engine.Describe());
        Assert.NotNull(GameObject.Find("Near").GetComponent<BoxCollider>());
    }

    [Fact]
    public void TheCameraAnglesCycleLeftFrontRightInsideStandard()
    {
        StartLevel2();
        // Five clicks: Camera1 turns the pivot to yaw 90, 180 and 270, the fourth switches to
        // Camera0 at yaw 0, and the fifth returns to Camera1. Describe lists enabled cameras in
        // scene order, so mainCam comes after the angle camera.
        foreach (var (yaw, cameras) in new[] { (90, "Camera1"), (180, "Camera1"), (270, "Camera1"), (0, "Camera0"), (0, "Camera1") })
        {
            Engine.Handle("UpdateAngles");
            Assert.Contains($"cameras on Main Camera {cameras} mainCam, pivot yaw {yaw},", Engine.Describe());
        }
        Assert.Equal(5, GameObject.Find("UI").GetComponent<CameraScript>().click);
    }

    [Fact]
    public void TheCameraSwitchTogglesTheFrontCamera()
    {
        StartLevel2();
        foreach (var shown in new[] { "frontCam", "mainCam", "frontCam" })
        {
            // The comma right after the name proves that only one of mainCam and frontCam is
            // enabled at each step.
            Engine.Handle("switching");
            Assert.Contains($"Camera1 {shown},", Engine.Describe());
        }
    }

    // Jobs 7 to 11: the ad networks, each without the player's consent (unset) and with it.

    [Theory]
    [InlineData("", " npa=1")]
    [InlineData("UserBasedADS=1", "")]
    public void AdMobShowsABannerAndInterstitials(string consent, string extra)
    {
        Engine.Start();
        // An empty consent leaves UserBasedADS at 0, and the requests are expected to carry the
        // npa=1 extra. The expected lines end with a second interstitial load after the show.
        Assert.Equal(new[]
        {
            "AdMob initialised: YOUR_ADMOB_APP_ID", "AdMob banner loaded: YOUR_ADMOB_BANNER_ID" + extra,
            "AdMob banner shown", "AdMob banner destroyed",
            "AdMob interstitial loaded: YOUR_ADMOB_INTERSTITIAL_ID" + extra, "AdMob interstitial shown",
            "AdMob interstitial loaded: YOUR_ADMOB_INTERSTITIAL_ID" + extra,
        }, Play(consent, "InitGoogleAdsSDK", "InitBannerAds", "ShowBanner", "HideBannerAd", "InitInterstitial", "Show_AdmobInterstitial"));
    }

    [Theory]
    [InlineData("", "True")]
    [InlineData("UserBasedADS=1", "False")]
    public void ChartboostRestrictsDataWithoutConsentAndShowsAnInterstitial(string consent, string restrict)
    {
        Engine.Start();
        Assert.Equal(new[]
        {
            "Chartboost restrictDataCollection: " + restrict, "Chartboost interstitial cached: Default", "Chartboost interstitial shown: Default",
        }, Play(consent, "Set_chartboostConcent", "InitChartBoost", "ShowChartBoost"));
    }

    [Theory]
    [InlineData("", "false")]
    [InlineData("UserBasedADS=1", "true")]
    public void UnityAdsShowsWaitUntilItIsInitialised(string consent, string given)
    {
        Engine.Start();
        // Both shows print nothing until initialisation. The Frame after Initunity_videoAd
        // advances their coroutines, and the rewarded one reports Finished through the callback
        // that Engine passes to ShowRewardedAd.
        Assert.Empty(Play(consent, "Show_unity_videoAd", "ShowRewardedAd"));
        Assert.Equal(new[]
        {
            "Unity Ads metadata gdpr: consent=" + given, "Unity Ads initialised: YOUR_UNITY_ADS_GAME_ID",
            "Unity Ads video shown", "Unity Ads video shown: rewardedVideo", "rewarded video: Finished",
        }, Play("Initunity_videoAd"));
    }

    [Theory]
    [InlineData("", "0")]
    [InlineData("UserBasedADS=1", "1")]
    public void AdColonyPlaysTheRequestedAdAndRequestsAnExpiringOneAgain(string consent, string given)
    {
        Engine.Start();
        // The final OnExpiring event is raised by Engine, not the stub, and a new request for the
        // same zone is expected.
        Assert.Equal(new[]
        {
            $"AdColony configured: YOUR_ADCOLONY_APP_ID consent {given} zones YOUR_ADCOLONY_ZONE_ID zone_id_2",
            "AdColony interstitial requested: YOUR_ADCOLONY_ZONE_ID", "AdColony interstitial shown: YOUR_ADCOLONY_ZONE_ID",
            "AdColony interstitial requested: YOUR_ADCOLONY_ZONE_ID",
        }, Play(consent, "InitAdcolony", "RegisterForAdsCallbacks", "RequestAd", "PlayAd", "OnExpiring"));
    }

    [Fact]
    public void AdColonyPlaysNothingBeforeAnAdArrives() => Assert.Empty(Capture(new adstest().PlayAd));

    [Theory]
    [InlineData("", "false")]
    [InlineData("UserBasedADS=1", "true")]
    public void AppLovinShowsOnlyAPreloadedInterstitial(string consent, string given)
    {
        Engine.Start();
        // The second show prints nothing, because the stub's ShowInterstitial clears the preloaded
        // flag.
        Assert.Equal(new[]
        {
            "AppLovin initialised", "AppLovin consent: " + given, "AppLovin interstitial preloaded", "AppLovin interstitial shown",
        }, Play(consent, "Init_AppLovin_SDK", "Init_Show_preload_Interstitial", "Show_Applovin_interstitial", "Show_Applovin_interstitial"));
    }
}
