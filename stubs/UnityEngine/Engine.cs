// Stand-in for the Unity engine (not Unity's code): the frame loop, scene loading, Instantiate, messages and
// the host API (Engine) that starts scenes and steps frames; Time and Application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static TextWriter Out = Console.Out;

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly object NoArg = new object();
        internal static long frame;
        static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
        static int? pendingLoad;
        static int running, nextId;
        static bool building;
        static GameObject hovered;

        // True while the engine runs a frame or script code it called (not while a builder runs):
        // only then are changes printed and Awake run at once.
        internal static bool Live => running > 0 && !building;
        internal static int NextId() => ++nextId;

        public static IEnumerable<GameObject> SceneObjects => scene.ToArray();

        public static void Log(string line) =>
            Out.WriteLine((Time.frames / 60.0).ToString("0.00", CultureInfo.InvariantCulture) + " " + line);

        public static void Reset()
        {
            scene.Clear(); coroutines.Clear(); levels.Clear(); pendingDestroy.Clear();
            pendingLoad = null; hovered = null; frame = 0; nextId = 0; running = 0; building = false;
            Time.frames = 0;
            Random.seed = 0;
            Out = Console.Out;
            Input.Reset();
            Physics.Reset();
            Screen.Reset();
            GUI.skin = null;
            QualitySettings.currentLevel = QualityLevel.Good;
        }

        public static void RegisterLevel(int index, Action build) => levels[index] = build;
        internal static bool HasLevel(int index) => levels.ContainsKey(index);
        internal static void RequestLoad(int index) => pendingLoad = index;

        public static void SetKeys(params string[] keys) => Input.SetKeys(keys);

        public static void MakePrefab(GameObject go)
        {
            var all = new List<GameObject>();
            GameObject.Collect(go, all);
            foreach (var g in all) { scene.Remove(g); g.inScene = false; }
        }

        public static void Run(float seconds)
        {
            int n = seconds > 0 ? Math.Max(1, (int)Math.Ceiling(seconds * 60 - 1e-4)) : 0;
            for (int i = 0; i < n; i++) Step();
        }

        public static void Step()
        {
            running++;
            try
            {
                frame++;
                Input.NextFrame();
                AwakeAll();                                           // objects the host made since the last frame
                Physics.Triggers();                                   // (1)
                // Start runs once per script, after its Awake and before that frame's Update. Step
                // never calls FixedUpdate, LateUpdate, OnEnable or OnDisable, which Unity also
                // calls each frame or on enabling.
                ForEachScript(mb => !mb.started && mb.awoken, mb => { mb.started = true; Call(mb, "Start"); });
                ForEachScript(mb => mb.started, mb => Call(mb, "Update"));   // (2)
                foreach (var co in coroutines.ToArray())              // (3)
                {
                    if (co.done) continue;
                    if (co.owner.destroyed || !co.owner.go.activeSelf) co.done = true;
                    else if (co.Ready) co.Advance();
                }
                coroutines.RemoveAll(c => c.done);
                foreach (var g in scene.ToArray())                    // (4)
                {
                    if (!g.activeSelf) continue;
                    foreach (var c in g.components.ToArray())
                    {
                        if (c is Animation a && a.enabled) a.Advance(Time.deltaTime);
                        else if (c is AudioSource s) s.Advance(Time.deltaTime);
                    }
                }
                // OnGUI is called once per frame here. Unity calls it once per GUI event, often
                // several times a frame.
                ForEachScript(mb => mb.started, mb => Call(mb, "OnGUI"));   // (5)
                var cams = scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<Camera>())
                    .Where(c => c.enabled).OrderBy(c => c.depth).ToList();
                foreach (var cam in cams)
                {
                    if (cam.destroyed || !cam.go.activeSelf) continue;
                    // Only OnPreCull and OnPostRender are sent to camera objects. Unity also sends
                    // OnPreRender.
                    Deliver(cam.go, "OnPreCull", NoArg);
                    Deliver(cam.go, "OnPostRender", NoArg);
                }
                // Queued destroys happen at the very end of the step, after the camera messages.
                // Unity destroys such objects after the update loop but before rendering.
                var dead = pendingDestroy.ToArray();                  // (6)
                pendingDestroy.Clear();
                foreach (var o in dead) DestroyNow(o);
                if (pendingLoad is int n) LoadNow(n);
            }
            finally { running--; }
            Time.frames++;                                            // (7)
        }

        static void ForEachScript(Func<MonoBehaviour, bool> when, Action<MonoBehaviour> act)
        {
            foreach (var g in scene.ToArray())
            {
                if (!g.activeSelf || g.destroyed) continue;
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed && mb.enabled && g.activeSelf && when(mb)) act(mb);
            }
        }

        public static bool Click(string objectName)
        {
            // Any active object with this name gets the message. Unity sends OnMouseDown only to
            // an object with a Collider or GUIElement under the pointer.
            var g = FindPointable(objectName);
            if (g is null) return false;
            running++;
            try { Deliver(g, "OnMouseDown", NoArg); } finally { running--; }
            return true;
        }

        public static bool Hover(string objectName)
        {
            GameObject g = null;
            if (objectName != null && (g = FindPointable(objectName)) is null) return false;
            if (ReferenceEquals(g, hovered)) return true;
            running++;
            try
            {
                if (hovered is not null && !hovered.destroyed && hovered.activeSelf) Deliver(hovered, "OnMouseExit", NoArg);
                hovered = g;
                if (g is not null) Deliver(g, "OnMouseEnter", NoArg);
            }
            finally { running--; }
            return true;
        }

        // An active scene object of that name; one with GUI elements only while one of them is enabled.
        static GameObject FindPointable(string name) => scene.Find(g => g.activeSelf && g.name == name &&
            (!g.components.Any(c => c is GUIElement) || g.components.Any(c => c is GUIElement e && e.enabled)));

        internal static void AddToScene(GameObject g) { scene.Add(g); g.inScene = true; }

        // ---- Awake, messages, exceptions ----

        static void AwakeAll()
        {
            foreach (var g in scene.ToArray()) Awaken(g);
        }

        internal static void Awaken(GameObject g)
        {
            foreach (var c in g.components.ToArray())
            {
                if (!g.activeSelf || g.destroyed || !g.inScene) return;
                if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed) { mb.awoken = true; Call(mb, "Awake"); }
            }
        }

        static void Call(MonoBehaviour mb, string method) => Invoke(mb, method, NoArg);

        // Calls the method of that name on every script of the object (active objects only, as Unity).
        internal static void Deliver(GameObject g, string method, object arg)
        {
            if (g.destroyed || !g.activeSelf) return;
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Invoke(mb, method, arg);
        }

        static MethodInfo[] Methods(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            var list = new List<MethodInfo>();
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
            return methods[(type, name)] = list.ToArray();
        }

        // With an argument: the one-parameter overload that accepts it, else a parameterless one.
        // Without: the parameterless one, else a one-parameter one given the default value.
        static void Invoke(MonoBehaviour mb, string name, object arg)
        {
            var ms = Methods(mb.GetType(), name);
            if (ms.Length == 0) return;
            MethodInfo pick = null;
            object[] args = null;
            if (arg != NoArg)
                foreach (var m in ms)
                {
                    var ps = m.GetParameters();
                    if (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)))
                    { pick = m; args = new[] { arg }; break; }
                }
            if (pick == null) pick = ms.FirstOrDefault(m => m.GetParameters().Length == 0);
            if (pick == null && arg == NoArg)
            {
                pick = ms[0];
                var p = pick.GetParameters()[0].ParameterType;
                args = new[] { p.IsValueType ? Activator.CreateInstance(p) : null };
            }
            if (pick == null) return;
            object result;
            try { result = pick.Invoke(mb, args); }
            catch (TargetInvocationException e) { Report(mb, pick.Name, e.InnerException ?? e); return; }
            if (result is IEnumerator routine) mb.StartCoroutine(routine);
        }

        internal static void Report(Component c, string method, Exception e) =>
            Log("exception " + c.GetType().Name + "." + method + ": " + e.GetType().Name + ": " +
                e.Message.Replace("\r", "").Replace('\n', ' '));

        internal static void StopCoroutines(GameObject g)
        {
            foreach (var co in coroutines) if (ReferenceEquals(co.owner.go, g)) co.done = true;
        }

        // ---- Destroy, LoadLevel ----

        internal static void QueueDestroy(Object o)
        {
            if (o is not null && !o.destroyed) pendingDestroy.Add(o);
        }

        static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (var child in g.transform.children.ToArray()) DestroyNow(child.go);
                g.transform.parentT?.children.Remove(g.transform);
                g.transform.parentT = null;
                // No OnDestroy message reaches the destroyed scripts here, unlike Unity.
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
                StopCoroutines(g);
                scene.Remove(g);
                g.inScene = false;
            }
            else if (o is Component c)
            {
                // Destroying a Transform is silently ignored here, where Unity logs an error.
                if (c is Transform) return;
                c.go.components.Remove(c);
                c.destroyed = true;
                foreach (var co in coroutines) if (ReferenceEquals(co.owner, c)) co.done = true;
            }
            else o.destroyed = true;
        }

        static void LoadNow(int index)
        {
            pendingLoad = null;
            foreach (var g in scene.ToArray())
            {
                bool keep = false;
                for (var t = g.transform; t is not null && !keep; t = t.parentT) keep = t.go.keep;
                if (!keep) DestroyNow(g);
            }
            Log("load " + index);
            if (levels.TryGetValue(index, out var build))
            {
                building = true;
                try { build(); } finally { building = false; }
            }
            AwakeAll();
        }

        // ---- Instantiate ----

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            var src = original as GameObject ?? (original as Component)?.go;
            if (src is null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var made = new List<GameObject>();
            var comps = new List<Component>();
            var root = Copy(src, null, map, made, comps);
            root.name = src.name + "(Clone)";
            root.transform.localPosition = position ?? src.transform.position;
            root.transform.localRotation = rotation ?? src.transform.rotation;
            foreach (var c in comps) Remap(c, map);
            if (Live) foreach (var g in made) Awaken(g);
            return original is GameObject ? root : map[original];
        }

        static GameObject Copy(GameObject s, Transform parent, Dictionary<Object, Object> map, List<GameObject> made, List<Component> comps)
        {
            var g = new GameObject(s.name) { tag = s.tag };
            g.activeSelf = s.activeSelf;
            made.Add(g);
            map[s] = g;
            map[s.transform] = g.transform;
            g.transform.CopyLocal(s.transform);
            if (parent is not null) { g.transform.parentT = parent; parent.children.Add(g.transform); }
            foreach (var c in s.components)
            {
                if (c is Transform) continue;
                var k = c.CloneTo(g);
                g.components.Add(k);
                map[c] = k;
                comps.Add(k);
            }
            foreach (var child in s.transform.children.ToArray()) Copy(child.go, g.transform, map, made, comps);
            return g;
        }

        // Arrays are cloned; references into the original hierarchy now point at the copy.
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(c);
                    if (v is Array a)
                    {
                        var copy = (Array)a.Clone();
                        var et = a.GetType().GetElementType();
                        if (a.Rank == 1 && (typeof(Object).IsAssignableFrom(et) || et == typeof(object)))
                            for (int i = 0; i < copy.Length; i++)
                                if (copy.GetValue(i) is Object o && map.TryGetValue(o, out var m)) copy.SetValue(m, i);
                        f.SetValue(c, copy);
                    }
                    else if (v is Object o && map.TryGetValue(o, out var m)) f.SetValue(c, m);
                }
        }
    }

    public static class Time
    {
        internal static long frames;
        internal static double Now => frames / 60.0;
        public static float time => (float)Now;
        /// <summary>
        /// deltaTime is fixed at 1/60, and time counts frames at 60 per second. In Unity both
        /// follow the real frame times.
        /// </summary>
        public static float deltaTime => 1f / 60f;
    }

    public static class Application
    {
        public static void LoadLevel(int index) => Engine.RequestLoad(index);
        /// <summary>
        /// Gives 1 for a registered level and 0 for any other, never a value in between as Unity's
        /// streaming progress can.
        /// </summary>
        public static float GetStreamProgressForLevel(int levelIndex) => Engine.HasLevel(levelIndex) ? 1 : 0;
    }
}
