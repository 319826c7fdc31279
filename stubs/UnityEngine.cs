// Stand-in for the Unity engine, which cannot run here. It holds only the members that the
// scripts in src/ call, plus the few that the host (example/MissionScene) needs to play the
// engine's part: the objects of the loaded scene, the frame loop with Start, Update and
// coroutines, trigger messages, PlayerPrefs in a file and Resources from a folder. It renders
// nothing, plays no sound and runs no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal virtual bool alive => !destroyed;

        static bool Alive(Object o) => !ReferenceEquals(o, null) && o.alive;

        // As in Unity, a destroyed object compares equal to null and converts to false.
        public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        // Takes effect at the end of the frame. Only whole GameObjects are destroyed here.
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) Host.doomed.Add(go);
        }

        public static Object FindObjectOfType(Type type) => Host.Live().SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
        public static T[] FindObjectsOfType<T>() where T : Component => Host.Live().SelectMany(o => o.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            bool was = activeSelf;
            activeSelf = value;
            if (was && !value)
                foreach (var script in components.OfType<MonoBehaviour>().ToArray()) script.Send("OnDisable");
        }

        public static GameObject FindGameObjectWithTag(string tag) => Host.Live().FirstOrDefault(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal override bool alive => gameObject.alive;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        // Objects have no parents here, so the local and the world position are one.
        public Vector3 position;
        public Vector3 localPosition { get => position; set => position = value; }
        public Quaternion localRotation;
    }

    public class MonoBehaviour : Component
    {
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal bool started;

        // Calls a message such as Start, Update or OnTriggerEnter where the script has it.
        internal void Send(string message, params object[] args) =>
            GetType().GetMethod(message, AnyInstance)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);

        public void StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine);
        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)GetType().GetMethod(methodName, AnyInstance).Invoke(this, null));
        public static void print(object message) => Debug.Log(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// The engine's part that the host drives: the loaded scene's objects, the frames and the
    /// triggers. Each frame sends OnTriggerStay for whoever is inside a trigger, calls Start once
    /// before a script's first Update, Update on the scripts of active objects, then resumes the
    /// coroutines whose wait is over, then destroys what was destroyed during the frame.
    /// </summary>
    public static class Host
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double resumeAt; }

        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(GameObject zone, GameObject who)> inside = new List<(GameObject, GameObject)>();
        static double clock;

        internal static IEnumerable<GameObject> Live() => objects.Where(o => o.activeSelf);

        public static void RunFrames(int count)
        {
            for (int n = 0; n < count; n++) RunFrame(1f / 60);
        }

        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            foreach (var (zone, who) in inside.ToArray())
                if (zone && who) Send(zone, "OnTriggerStay", who);
            var scripts = Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (var script in scripts.Where(s => !s.started && s && s.gameObject.activeSelf))
            {
                script.started = true;
                script.Send("Start");
            }
            foreach (var script in scripts)
                if (script.started && script && script.gameObject.activeSelf) script.Send("Update");
            foreach (var routine in routines.ToArray())
                if (routine.owner && clock >= routine.resumeAt) Resume(routine);
            foreach (var go in doomed)
            {
                go.destroyed = true;
                objects.Remove(go);
            }
            doomed.Clear();
        }

        // The host's word that who enters or leaves a trigger; the trigger's scripts get the message.
        public static void Enter(GameObject zone, GameObject who)
        {
            inside.Add((zone, who));
            Send(zone, "OnTriggerEnter", who);
        }

        public static void Exit(GameObject zone, GameObject who)
        {
            inside.Remove((zone, who));
            Send(zone, "OnTriggerExit", who);
        }

        static void Send(GameObject zone, string message, GameObject who)
        {
            foreach (var script in zone.components.OfType<MonoBehaviour>().ToArray()) script.Send(message, who.GetComponent<Collider>());
        }

        // Runs the routine to its first yield at once.
        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Resume(routine);
        }

        static void Resume(Routine routine)
        {
            if (!routine.body.MoveNext())
                routines.Remove(routine);
            else
                routine.resumeAt = clock + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        internal static void Unload()
        {
            foreach (var go in objects) go.destroyed = true;
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            inside.Clear();
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; internal set; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static float Distance(Vector3 a, Vector3 b) =>
            (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        // Degrees, turned about z, then x, then y, as Unity does.
        public static Quaternion Euler(float x, float y, float z)
        {
            double h = Math.PI / 360;
            double sx = Math.Sin(x * h), cx = Math.Cos(x * h), sy = Math.Sin(y * h), cy = Math.Cos(y * h), sz = Math.Sin(z * h), cz = Math.Cos(z * h);
            return new Quaternion
            {
                x = (float)(cy * sx * cz + sy * cx * sz),
                y = (float)(sy * cx * cz - cy * sx * sz),
                z = (float)(cy * cx * sz - sy * sx * cz),
                w = (float)(cy * cx * cz + sy * sx * sz),
            };
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class ColorUtility
    {
        // Reads #RRGGBB and #RRGGBBAA.
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = default;
            if (htmlString == null || !htmlString.StartsWith("#") || (htmlString.Length != 7 && htmlString.Length != 9)
                || !uint.TryParse(htmlString.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out uint v))
                return false;
            if (htmlString.Length == 7) v = v << 8 | 0xff;
            color = new Color((v >> 24) / 255f, (v >> 16 & 0xff) / 255f, (v >> 8 & 0xff) / 255f, (v & 0xff) / 255f);
            return true;
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Material : Object { public Texture mainTexture; }
    public class Renderer : Component { public Material material = new Material(); }
    public class AudioClip : Object { }
    public class Rigidbody : Component { public bool useGravity; }
    public class Collider : Component { }

    public class Animation : Component
    {
        public string lastPlayed;
        public void Play(string animation) => lastPlayed = animation;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
        public static Rendering.AmbientMode ambientMode { get; set; }
        public static Color ambientSkyColor { get; set; }
        public static bool fog { get; set; }
    }

    public static class Screen
    {
        public static bool lockCursor { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static int loadedLevel => SceneManager.loadedIndex;
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
        public static void OpenURL(string url) => Console.Error.WriteLine("Application.OpenURL(" + url + ")");
    }

    /// <summary>
    /// Kept in memory and written to a small file by Save, as Unity does when the program quits.
    /// The file is PlayerPrefs.txt in the working folder, or what PLAYERPREFS or path names.
    /// </summary>
    public static class PlayerPrefs
    {
        static string file = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        public static string path
        {
            get => file;
            set { file = value; values = null; }
        }

        static Dictionary<string, object> Values => values ??= Load();

        static Dictionary<string, object> Load()
        {
            var loaded = new Dictionary<string, object>();
            if (File.Exists(file))
                foreach (var parts in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                    loaded[parts[0]] = parts[1] == "int" ? (object)int.Parse(parts[2], CultureInfo.InvariantCulture) : float.Parse(parts[2], CultureInfo.InvariantCulture);
            return loaded;
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key) => Values.TryGetValue(key, out var v) && v is float f ? f : 0;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetFloat(string key, float value) => Values[key] = value;

        public static void Save() =>
            File.WriteAllLines(file, Values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : "float") + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
    }

    /// <summary>
    /// Loads from the Resources folder that ships with the scripts (src/Resources, copied beside
    /// the program). The scripts load only materials, so a file found there loads as a Material.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (!loaded.TryGetValue(path, out var asset))
            {
                var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
                var name = Path.GetFileName(path);
                loaded[path] = asset = Directory.Exists(folder) && Directory.GetFiles(folder, name + ".*").Length > 0 ? new Material { name = name } : null;
            }
            return asset;
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum AmbientMode { Skybox = 0, Trilight = 1 }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }

    public class Image : Component
    {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build settings' list of scenes, filled by the host: what builds each scene's objects.
        public static readonly List<Action> scenes = new List<Action>();
        internal static int loadedIndex = -1;

        public static void LoadScene(int sceneBuildIndex)
        {
            Host.Unload();
            loadedIndex = sceneBuildIndex;
            scenes[sceneBuildIndex]();
        }
    }
}
