using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using EVP;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Does the Unity engine's part for the scripts in src/: builds the scene of each level with the
/// inspector fields and tags that the scripts read, starts its scripts, sends them the player's
/// events and runs a frame after each.
/// </summary>
public static class Engine
{
    // The shared material assets and their textures, which outlive a scene.
    public static readonly Material upper = new Material(), lower = new Material();
    static readonly Texture upperWhite = new Texture { name = "upperWhite" }, lowerWhite = new Texture { name = "lowerWhite" },
        upperYellow = new Texture { name = "upperYellow" }, lowerYellow = new Texture { name = "lowerYellow" };
    static readonly MonoBehaviour adsHost = new MonoBehaviour();
    static int level;

    /// <summary>Starts the game at the vehicle selection, level 1.</summary>
    public static void Start() => Load(1);

    /// <summary>
    /// One event: "KEY=N" sets a PlayerPrefs int, "OnTriggerEnter:NAME" drives the object NAME into
    /// the truck's trigger, "OnExpiring" has AdColony expire the ad of its zone, the name of an
    /// adstest method calls it on adstest.Instance, and any other name is a UI button's method.
    /// </summary>
    public static void Handle(string e)
    {
        var adsMethod = typeof(adstest).GetMethod(e);
        if (e.Contains('='))
            PlayerPrefs.SetInt(e.Split('=')[0], int.Parse(e.Split('=')[1]));
        else if (e.StartsWith("OnTriggerEnter:"))
        {
            var entered = GameObject.Find(e.Substring(15))?.GetComponent<Collider>();
            if (entered != null) Send(GameObject.Find("Truck").GetComponents<MonoBehaviour>(), "OnTriggerEnter", entered);
        }
        else if (e == "OnExpiring")
            AdColony.Ads.OnExpiring?.Invoke(new AdColony.InterstitialAd { ZoneId = AddIds.AdcolonyZoneID });
        else if (adsMethod != null)
        {
            var args = adsMethod.GetParameters().Length == 0 ? null
                : new object[] { (Action<ShowResult>)(result => Console.WriteLine($"rewarded video: {result}")) };
            if (adsMethod.Invoke(adstest.Instance, args) is IEnumerator routine) adsHost.StartCoroutine(routine);
        }
        else
            Send(Scripts(), e);
        Frame();
    }

    /// <summary>Advances each coroutine one step, then loads the level that a script asked for.</summary>
    public static void Frame()
    {
        foreach (var routine in MonoBehaviour.coroutines.ToArray())
            if (!routine.MoveNext()) MonoBehaviour.coroutines.Remove(routine);
        if (Application.loadedLevel != level) Load(Application.loadedLevel);
    }

    /// <summary>The current scene as the player sees it.</summary>
    public static string Describe()
    {
        var shown = GameObject.sceneObjects.Where(g => g.activeSelf);
        if (level != 2)
            return $"level {level}: " + string.Join(" ", shown.Where(g => g.name != "Selection").Select(g => g.name));
        var follow = Camera.main.GetComponent<VehicleCameraController>();
        return $"level 2: textures {upper.mainTexture?.name} {lower.mainTexture?.name}, cameras on "
            + string.Join(" ", shown.Where(g => g.GetComponent<Camera>()?.enabled == true).Select(g => g.name))
            + $", pivot yaw {GameObject.Find("Pivot").transform.localRotation.eulerAngles.y}, follow {follow.target?.gameObject.name ?? "nothing"}"
            + $" distance {follow.smoothFollowSettings.distance} height {follow.smoothFollowSettings.height}, trailer "
            + (GameObject.Find("Truck").GetComponent<CharacterJoint>() != null ? "hitched" : "loose")
            + (shown.Any(g => g.name == "Waypoints") ? ", waypoints shown" : "");
    }

    static void Load(int index)
    {
        GameObject.sceneObjects.Clear();
        level = Application.loadedLevel = index;
        if (index == 1) Selection();
        if (index == 2) Gameplay();
        Send(Scripts(), "Start");
    }

    static MonoBehaviour[] Scripts() =>
        GameObject.sceneObjects.Where(g => g.activeSelf).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(s => s.enabled).ToArray();

    /// <summary>Calls the method on each script that has it, as the engine and the UI buttons do.</summary>
    static void Send(MonoBehaviour[] scripts, string method, params object[] args)
    {
        foreach (var script in scripts)
            script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(script, args);
    }

    static void Selection()
    {
        var selection = new GameObject("Selection");
        var bus = selection.AddComponent<BusSelection>();
        selection.AddComponent<AudioSource>().clip = bus.slide = new AudioClip { name = "slide" };
        bus.touch = new AudioClip { name = "touch" };
        bus.ring0 = new GameObject("ring0");
        bus.crane0 = new GameObject("crane0");
        bus.ring1 = Hidden("ring1");
        bus.crane1 = Hidden("crane1");
        bus.loading = Hidden("loading");
    }

    static void Gameplay()
    {
        var mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<VehicleCameraController>();

        var truck = new GameObject("Truck");
        var hitch = truck.AddComponent<AddJoint>();
        truck.AddComponent<TrailerScript>().enabled = false;
        truck.AddComponent<WayPointChange>().enabled = false;
        truck.AddComponent<CamRotation>();
        var skin = truck.AddComponent<ActiveCarSeleced>();
        skin.upperMaterial = upper;
        skin.baseMaterila = lower;
        skin.upperWhiteTexture = upperWhite;
        skin.lowerWhiteTexture = lowerWhite;
        skin.yellowTexture = upperYellow;
        skin.lowerYellowTexture = lowerYellow;

        var trailer = new GameObject("Trailer") { tag = "Trailer" };
        trailer.AddComponent<BoxCollider>();
        hitch.trailer = trailer.AddComponent<Rigidbody>();
        hitch.trailer.isKinematic = true;
        new GameObject("Near") { tag = "Near" }.AddComponent<BoxCollider>();
        hitch.joinedPosition = new GameObject("joinedPosition");
        hitch.joinedPosition.transform.position = new Vector3(0, 0, 20);
        hitch.joinedPosition.transform.rotation = Quaternion.Euler(0, 180, 0);
        hitch.target = new GameObject("target");
        hitch.anchoPosition = new Vector3(0, 1, -4);
        hitch.distance = 16;
        hitch.waypoints = Hidden("Waypoints");

        var ui = new GameObject("UI");
        var angles = ui.AddComponent<CameraScript>();
        angles.pivot = new GameObject("Pivot").transform;
        angles.totalcameras = new[] { NewCamera("Camera0", false), NewCamera("Camera1", true) };
        var switcher = ui.AddComponent<CameraSwitching>();
        switcher.mainCam = NewCamera("mainCam", true);
        switcher.frontCam = NewCamera("frontCam", false);
    }

    static GameObject Hidden(string name)
    {
        var hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }

    static Camera NewCamera(string name, bool enabled)
    {
        var camera = new GameObject(name).AddComponent<Camera>();
        camera.enabled = enabled;
        return camera;
    }
}
