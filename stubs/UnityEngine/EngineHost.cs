// Stand-in for the Unity player loop, plus a small host API of its own for the console host and the
// tests: register scene builders, load a scene, run frames on game time, and give keyboard and mouse
// input for the coming frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>
        /// Each frame adds exactly this much game time, times Time.timeScale, whereas Unity uses
        /// the measured length of each frame, so 30 frames here make one second of game time.
        /// </summary>
        public const float Step = 1f / 30f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Collider, Collider), bool> contacts = new Dictionary<(Collider, Collider), bool>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<FieldInfo, object> initialStatics = new Dictionary<FieldInfo, object>();
        static string pendingScene;
        static bool building;
        static long sequence;

        /// <summary>Where each log line goes as it happens; the console by default.</summary>
        public static Action<string> LogWriter = Console.WriteLine;
        /// <summary>The latest log lines, for a host or a test to read.</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>What GUI.Box and GUI.Label drew in the last frame.</summary>
        public static readonly List<string> Gui = new List<string>();
        public static string ActiveScene { get; private set; }
        public static IEnumerable<GameObject> Objects { get { return objects.Where(g => g); } }

        internal class InvokeCall
        {
            public MonoBehaviour owner;
            public string method;
            public float at, repeat;
        }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        internal static void Write(string line)
        {
            Log.Add(line);
            if (Log.Count > 5000) Log.RemoveRange(0, 1000);
            LogWriter?.Invoke(line);
        }

        // ---- Scenes

        internal static void RequestLoad(string name) { pendingScene = name; }

        /// <summary>Loads a scene now: every object not kept by DontDestroyOnLoad goes, the builder
        /// registered for the name makes the new ones, then they wake.</summary>
        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out Action build)) throw new ArgumentException("No scene named " + name);
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keep) Kill(go);
            Sweep();
            contacts.Clear();
            ActiveScene = name;
            building = true;
            try { build(); }
            finally { building = false; }
            var all = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>()
                .Where(m => !m.awoken).OrderBy(m => m.seq).ToArray();
            foreach (MonoBehaviour m in all)
                if (m && m.gameObject.activeInHierarchy) Wake(m);
        }

        /// <summary>A fresh start of the program: the world goes, time starts again, and the static
        /// state of the given script assemblies is set up anew. Saved prefs stay, as on a device.</summary>
        public static void Restart(params Assembly[] scripts)
        {
            foreach (GameObject go in objects.ToArray()) Kill(go);
            Sweep();
            objects.Clear(); coroutines.Clear(); invokes.Clear(); pendingStart.Clear(); destroys.Clear();
            contacts.Clear(); Log.Clear(); Gui.Clear();
            pendingScene = null; ActiveScene = null;
            Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1; Time.frameCount = 0;
            AudioListener.pause = false;
            Input.Clear();
            Application.Reset();
            // A type initializer runs once per process (invoking it again does nothing), so each static
            // field's value after it is kept at the first restart and put back, arrays copied.
            foreach (Assembly a in scripts)
                foreach (Type t in a.GetTypes().Where(t => !t.IsGenericTypeDefinition))
                {
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                        if (!f.IsLiteral && !f.IsInitOnly)
                        {
                            if (!initialStatics.TryGetValue(f, out object v)) initialStatics[f] = v = f.GetValue(null);
                            f.SetValue(null, v is Array arr ? arr.Clone() : v);
                        }
                }
        }

        // ---- Lifecycle

        internal static long NextSeq() { return ++sequence; }

        internal static void Wake(Component c)
        {
            if (building || !(c is MonoBehaviour m) || m.awoken) return;
            m.awoken = true;
            pendingStart.Add(m);
            Send(m, "Awake");
        }

        internal static void WakeTree(GameObject go)
        {
            if (building) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour m && !m.awoken && go.activeInHierarchy) Wake(m);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) WakeTree(child.gameObject);
        }

        static bool Live(MonoBehaviour m) { return m && m.enabled && m.gameObject.activeInHierarchy; }

        // ---- Frames

        /// <summary>Runs frames for that much game time at the fixed step.</summary>
        public static void Run(float seconds)
        {
            int n = Math.Max(1, (int)Math.Round(seconds / Step));
            for (int i = 0; i < n; i++) Frame();
        }

        public static void Frame()
        {
            Time.frameCount++;
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.BeginFrame();

            RunStarts();
            // No FixedUpdate message is ever sent, unlike Unity, which calls it at a fixed rate
            // before Update; bodies move in RunPhysics after LateUpdate instead.
            ForEachLive("Update");
            RunCoroutines();
            RunInvokes();
            ForEachLive("LateUpdate");
            RunPhysics();
            Gui.Clear();
            ForEachLive("OnGUI");
            foreach (var d in destroys.ToArray())
                if (Time.time >= d.Value) { destroys.Remove(d); Kill(d.Key); }
            Sweep();

            Input.EndFrame();
            if (pendingScene != null) LoadScene(pendingScene);
        }

        static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (MonoBehaviour m in pendingStart.ToArray())
                {
                    if (!m) { pendingStart.Remove(m); continue; }
                    if (!Live(m)) continue;
                    pendingStart.Remove(m);
                    m.started = true;
                    any = true;
                    if (Send(m, "Start") is IEnumerator routine) m.StartCoroutine(routine);
                }
            }
        }

        static void ForEachLive(string message)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour m && m.started && Live(m)) Send(m, message);
        }

        internal static void StepCoroutine(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext()) { co.done = true; return; }
            }
            catch (Exception e) { co.done = true; Report(e); return; }
            co.resumeFrame = Time.frameCount + 1;
            // Only a yielded WaitForSeconds makes the coroutine wait, on game time. Any other
            // yielded value, including another coroutine, resumes the routine on the next frame.
            // Unity instead waits until a yielded coroutine has finished.
            co.waitUntil = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (!co.owner || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
                if (Time.frameCount >= co.resumeFrame && Time.time >= co.waitUntil) StepCoroutine(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new InvokeCall { owner = owner, method = method, at = Time.time + time, repeat = repeat });
        }

        static void RunInvokes()
        {
            foreach (InvokeCall call in invokes.OrderBy(i => i.at).ToArray())
            {
                if (!invokes.Contains(call) || Time.time < call.at) continue;
                if (!call.owner) { invokes.Remove(call); continue; }
                if (call.repeat > 0) call.at += call.repeat; else invokes.Remove(call);
                Send(call.owner, call.method);
            }
        }

        // A body above the ground falls under gravity and stops where it lands, on the ground at y = 0.
        static void RunPhysics()
        {
            // Unity's physics also applies drag and pushes colliding bodies apart, but neither
            // happens here. Velocity changes only through gravity and the stop at y = 0, so bodies
            // pass through each other and only raise messages.
            foreach (Rigidbody rb in Physics.Live().Select(c => c.attachedRigidbody).Where(r => r && !r.isKinematic).Distinct().ToArray())
            {
                Vector3 p = rb.transform.position;
                if (p.y > 0 || rb.velocity.y > 0) rb.velocity = rb.velocity + new Vector3(0, -9.81f * Time.deltaTime, 0);
                if (rb.velocity.sqrMagnitude == 0) continue;
                p = p + rb.velocity * Time.deltaTime;
                if (p.y < 0 && rb.velocity.y < 0) { p.y = 0; rb.velocity = Vector3.zero; }
                rb.transform.position = p;
            }

            Collider[] live = Physics.Live().ToArray();
            var now = new Dictionary<(Collider, Collider), bool>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                {
                    Collider a = live[i], b = live[j];
                    if (a.gameObject == b.gameObject || (!a.attachedRigidbody && !b.attachedRigidbody)) continue;
                    if (Physics.Overlap(a, b)) now[(a, b)] = a.isTrigger || b.isTrigger;
                }
            foreach (var pair in now)
            {
                var (a, b) = pair.Key;
                bool was = contacts.ContainsKey(pair.Key);
                if (!a.live || !b.live) continue;
                if (pair.Value)
                {
                    Message(a, was ? "OnTriggerStay" : "OnTriggerEnter", b);
                    Message(b, was ? "OnTriggerStay" : "OnTriggerEnter", a);
                }
                else if (!was)
                {
                    // A collision raises only OnCollisionEnter, never OnCollisionStay or
                    // OnCollisionExit as in Unity. The Collision object passed carries only its
                    // collider.
                    Message(a, "OnCollisionEnter", new Collision { collider = b });
                    Message(b, "OnCollisionEnter", new Collision { collider = a });
                }
            }
            foreach (var pair in contacts)
            {
                var (a, b) = pair.Key;
                if (pair.Value && !now.ContainsKey(pair.Key) && a.live && b.live)
                {
                    Message(a, "OnTriggerExit", b);
                    Message(b, "OnTriggerExit", a);
                }
            }
            contacts.Clear();
            foreach (var pair in now) contacts[pair.Key] = pair.Value;
        }

        static void Message(Collider target, string message, object arg)
        {
            foreach (Component c in target.gameObject.components.ToArray())
                if (c is MonoBehaviour m && m.started && Live(m)) Send(m, message, arg);
        }

        // ---- Destroying

        internal static void ScheduleDestroy(Object obj, float t) { destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

        static void Kill(Object obj)
        {
            if (obj is GameObject go)
            {
                if (go.destroyed) return;
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
                foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            }
            else if (obj is Component c && !c.destroyed)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        static void Sweep()
        {
            objects.RemoveAll(g => g.destroyed);
            pendingStart.RemoveAll(m => !m);
            invokes.RemoveAll(i => !i.owner);
            coroutines.RemoveAll(c => !c.owner);
        }

        // ---- Messages by name, whatever their access

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name).OrderBy(m => m.GetParameters().Length).FirstOrDefault();
            return methods[(type, name)] = found;
        }

        internal static object Send(MonoBehaviour target, string name, object arg = null)
        {
            MethodInfo m = FindMethod(target.GetType(), name);
            if (m == null) return null;
            return Call(target, m, m.GetParameters().Length == 0 ? null : new[] { arg });
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); return null; }
        }

        // An exception thrown by a script is logged and play goes on, as in the engine.
        static void Report(Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        // ---- Input for the coming frames

        public static void Press(string key) { Input.Press(key, 0); }
        public static void Hold(string key, float seconds) { Input.Press(key, seconds); }
        public static void Tap(float x, float y) { Input.Tap(new Vector3(x, y, 0)); }
    }
}
