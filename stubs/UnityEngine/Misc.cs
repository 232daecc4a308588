// Stand-in for the rest of the Unity API the scripts call: Time, PlayerPrefs (kept in memory),
// Input (set by the host), Screen, Application, Debug, Camera, audio, Animator, ParticleSystem,
// renderers and the inspector attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale = 1;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void DeleteAll() { prefs.Clear(); }
        /// <summary>
        /// Does nothing here; values live only in the dictionary for the life of the process, where
        /// Unity writes them to disk.
        /// </summary>
        public static void Save() { }
    }

    public enum KeyCode { None, UpArrow, DownArrow, LeftArrow, RightArrow, M }

    public static class Input
    {
        static readonly Dictionary<string, int> held = new Dictionary<string, int>();
        static readonly HashSet<string> queued = new HashSet<string>(), down = new HashSet<string>();
        static bool mouseQueued, mouseDown;
        public static Vector3 mousePosition { get; private set; }

        static string Name(KeyCode key)
        {
            string n = key.ToString();
            return n.EndsWith("Arrow") ? n.Substring(0, n.Length - 5).ToLowerInvariant() : n.ToLowerInvariant();
        }

        public static bool GetKey(string name) { return down.Contains(name) || held.ContainsKey(name); }
        public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(Name(key)); }
        /// <summary>
        /// Only button 0 ever reports a click here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

        internal static void Press(string key, float seconds)
        {
            key = key.ToLowerInvariant();
            queued.Add(key);
            if (seconds > 0) held[key] = (int)Math.Round(seconds / EngineHost.Step);
        }

        internal static void Tap(Vector3 position) { mousePosition = position; mouseQueued = true; }

        internal static void BeginFrame()
        {
            down.Clear();
            down.UnionWith(queued);
            queued.Clear();
            mouseDown = mouseQueued;
            mouseQueued = false;
        }

        internal static void EndFrame()
        {
            foreach (string k in held.Keys.ToArray())
                if (--held[k] <= 0) held.Remove(k);
        }

        internal static void Clear() { held.Clear(); queued.Clear(); down.Clear(); mouseQueued = mouseDown = false; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 unless the host sets them; Unity reports the real screen size.
        /// </summary>
        public static int width = 1280, height = 720;
        public static int sleepTimeout;
    }

    public enum RuntimePlatform { Android, IPhonePlayer, WindowsEditor, OSXEditor, LinuxEditor, WindowsPlayer, LinuxPlayer }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        // The game's target is Android; the host may set another platform or take the network away.
        public static RuntimePlatform platform;
        public static NetworkReachability internetReachability;
        public static string identifier, productName, version;
        public static string LastOpenedURL;

        static Application() { Reset(); }

        internal static void Reset()
        {
            platform = RuntimePlatform.Android;
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            identifier = "com.example.carparking";
            productName = "Car Parking";
            version = "1.0";
            LastOpenedURL = null;
        }

        public static void OpenURL(string url)
        {
            LastOpenedURL = url;
            // Records and logs the address instead of opening it as Unity does.
            Debug.Log("OpenURL: " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { EngineHost.Write(message == null ? "Null" : message.ToString()); }
        public static void LogWarning(object message) { EngineHost.Write("Warning: " + message); }
        public static void LogError(object message) { EngineHost.Write("Error: " + message); }
        /// <summary>
        /// Draws nothing; Unity draws the line in the editor's Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c); }
        }

        // A plain mapping: a hundred pixels a unit from the screen centre, along the camera's forward.
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = transform.position + transform.right * ((position.x - Screen.width / 2f) / 100f) + transform.up * ((position.y - Screen.height / 2f) / 100f);
            return new Ray(origin, transform.forward);
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, and no clip is played; in Unity it turns false by
        /// itself when a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public void SetInteger(string name, int value) { ints[name] = value; }
        public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }
        // Nothing reads a float parameter back, and no animation is drawn.
        public void SetFloat(string name, float value) { }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class HideInInspector : Attribute { }

    public static class GUI
    {
        /// <summary>
        /// The rectangle is ignored and the text is only collected in EngineHost.Gui, not drawn.
        /// </summary>
        public static void Box(Rect position, string text) { EngineHost.Gui.Add("[box] " + text); }
        public static void Label(Rect position, string text) { EngineHost.Gui.Add(text); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // As in the engine, the new scene replaces the old one at the end of the current frame.
        public static void LoadScene(string sceneName) { EngineHost.RequestLoad(sceneName); }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine
{
    public class Sprite : Object { }

    public class RectTransform : Component
    {
        public Vector2 anchoredPosition;
    }
}
