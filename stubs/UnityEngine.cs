// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: only the members that
// src/ and example/ call. Objects live in one scene list, sounds print a line, and the platform is
// Android.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>A destroyed component leaves its object.</summary>
        public static void Destroy(Object obj)
        {
            // Removes a component at once and does nothing for any other object; Unity defers
            // destruction until after the current frame's update loop and also destroys
            // GameObjects and assets.
            if (obj is Component component) component.gameObject.components.Remove(component);
        }
    }

    public class GameObject : Object
    {
        /// <summary>The objects of the loaded scene.</summary>
        public static readonly List<GameObject> sceneObjects = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            sceneObjects.Add(this);
        }

        /// <summary>
        /// Only sets the flag: there is no hierarchy, and no OnEnable or OnDisable call, which
        /// Unity makes on the object's scripts when it changes.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>Like the engine's, these find active objects only.</summary>
        public static GameObject Find(string name) => sceneObjects.Find(g => g.activeSelf && g.name == name);
        public static GameObject FindWithTag(string tag) => sceneObjects.Find(g => g.activeSelf && g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>The started coroutines; the engine advances each one step a frame.</summary>
        public static readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) coroutines.Add(routine);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation, localRotation;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.sceneObjects
            .Where(g => g.activeSelf && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component { }
    public class BoxCollider : Collider { }

    public struct SoftJointLimit
    {
        public float limit;
    }

    public class CharacterJoint : Component
    {
        public Rigidbody connectedBody;
        public Vector3 anchor;
        public SoftJointLimit swing1Limit, swing2Limit;
    }

    public class AudioClip : Object { }
    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void PlayOneShot(AudioClip clip) => Console.WriteLine($"sound: {clip?.name}");
        public void PlayDelayed(float delay) => Console.WriteLine($"sound: {clip?.name} after {delay} s");
    }

    public static class Resources
    {
        /// <summary>Loads a sound from the Resources folder beside the program.</summary>
        public static Object Load(string path)
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : new AudioClip { name = Path.GetFileNameWithoutExtension(file) };
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.Android;

        /// <summary>The level last asked for; the engine loads it at the end of the frame.</summary>
        public static int loadedLevel;
        public static void LoadLevel(int index) => loadedLevel = index;
    }
}

namespace UnityEngine.SceneManagement { public static class SceneManager { } }
namespace UnityEngine.SocialPlatforms.GameCenter { public static class GameCenterPlatform { } }
