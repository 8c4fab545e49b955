// Stand-in for the Unity engine (not Unity's code): Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform and coroutine types, written from Unity 3's documented behaviour for what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal int id = Engine.NextId();
        internal bool destroyed;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        // A destroyed object compares equal to null, as in Unity.
        public static implicit operator bool(Object exists) => exists != null;
        public static bool operator ==(Object x, Object y)
        {
            if (x is null) return y is null || y.destroyed;
            if (y is null) return x.destroyed;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) => !(x == y);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => id;

        public static void Destroy(Object obj) => Engine.QueueDestroy(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.go;
            if (go is not null) go.keep = true;
        }

        public static Object Instantiate(Object original) => Engine.Instantiate(original, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Instantiate(original, position, rotation);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, inScene, keep;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.AddToScene(this);
        }

        // Unity 3: each object has its own flag; children are not deactivated with their parent.
        public bool active
        {
            get => activeSelf;
            set
            {
                if (value == activeSelf) return;
                activeSelf = value;
                if (!value) Engine.StopCoroutines(this);
                if (!inScene || !Engine.Live) return;
                // Logging show or hide when an object in the live scene changes is this stub's own
                // addition; Unity's active setter writes no log.
                Engine.Log((value ? "show " : "hide ") + name);
                if (value) Engine.Awaken(this);
            }
        }

        public void SetActiveRecursively(bool state)
        {
            var all = new List<GameObject>();
            Collect(this, all);
            bool changed = false;
            foreach (var g in all)
            {
                if (g.activeSelf == state) continue;
                g.activeSelf = state;
                changed = true;
                if (!state) Engine.StopCoroutines(g);
            }
            if (!inScene || !Engine.Live) return;
            // This stub logs one show or hide line for the root only, and only if some object
            // changed; Unity logs nothing here.
            if (changed) Engine.Log((state ? "show " : "hide ") + name);
            if (state) foreach (var g in all) Engine.Awaken(g);
        }

        internal static void Collect(GameObject g, List<GameObject> into)
        {
            into.Add(g);
            foreach (var c in g.transform.children) Collect(c.go, into);
        }

        internal void Attach(Component c) { c.go = this; components.Add(c); }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            if (inScene && activeSelf && Engine.Live) Engine.Awaken(this);
            return c;
        }

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Renderer renderer => GetComponent<Renderer>();
        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Camera camera => GetComponent<Camera>();

        public void SendMessage(string methodName) => Engine.Deliver(this, methodName, Engine.NoArg);
        public void SendMessage(string methodName, object value) => Engine.Deliver(this, methodName, value);

        /// <summary>
        /// This stub matches the whole name only; Unity's GameObject.Find also reads a name
        /// containing '/' as a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.scene.Find(g => g.activeSelf && g.name == name);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.FindAll(g => g.activeSelf && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }

        public Animation animation => go.GetComponent<Animation>();
        public AudioSource audio => go.GetComponent<AudioSource>();
        public Camera camera => go.GetComponent<Camera>();
        public GUITexture guiTexture => go.GetComponent<GUITexture>();

        public Component GetComponent(Type type) => go.GetComponent(type);
        public Component GetComponent(string type) => go.GetComponent(type);
        public T GetComponent<T>() where T : Component => go.GetComponent<T>();

        public void SendMessage(string methodName) => Engine.Deliver(go, methodName, Engine.NoArg);
        public void SendMessage(string methodName, object value) => Engine.Deliver(go, methodName, value);
        public void SendMessageUpwards(string methodName) => SendUpwards(methodName, Engine.NoArg);
        public void SendMessageUpwards(string methodName, object value) => SendUpwards(methodName, value);
        public void BroadcastMessage(string methodName) => Broadcast(methodName, Engine.NoArg);
        public void BroadcastMessage(string methodName, object parameter) => Broadcast(methodName, parameter);

        void SendUpwards(string methodName, object arg)
        {
            for (var t = go.transform; t is not null; t = t.parentT) Engine.Deliver(t.go, methodName, arg);
        }

        void Broadcast(string methodName, object arg)
        {
            var all = new List<GameObject>();
            GameObject.Collect(go, all);
            foreach (var g in all) Engine.Deliver(g, methodName, arg);
        }

        // Copy for Instantiate; engine components with inner state override it.
        internal virtual Component CloneTo(GameObject owner)
        {
            // A memberwise copy shares arrays and other reference fields with the original, while
            // Unity's Instantiate gives the copy its own copies of serialized arrays and lists.
            var c = (Component)MemberwiseClone();
            c.go = owner;
            c.id = Engine.NextId();
            c.awoken = c.started = c.destroyed = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                // Logging when a GUIElement is enabled or disabled is this stub's own addition;
                // Unity logs nothing here.
                if (this is GUIElement && go.inScene && Engine.Live) Engine.Log((value ? "show " : "hide ") + go.name);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(this, routine);
            // Unity does not start a coroutine on an inactive or destroyed object.
            if (destroyed || !go.activeSelf) { co.done = true; return co; }
            Engine.coroutines.Add(co);
            co.Advance();
            return co;
        }

        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));

        // Stops this behaviour's coroutines of that method.
        public void StopCoroutine(string methodName)
        {
            foreach (var co in Engine.coroutines) if (ReferenceEquals(co.owner, this) && co.method == methodName) co.done = true;
        }
    }

    public enum Space { World = 0, Self = 1 }

    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 lp;
        Quaternion lr = Quaternion.identity;
        Vector3 ls = new Vector3(1, 1, 1);

        public Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = Quaternion.Norm(value); }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Vector3 lossyScale => parentT is null ? ls : Vector3.Scale(parentT.lossyScale, ls);

        public Vector3 position
        {
            get => parentT is null ? lp : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, lp);
            set => lp = parentT is null ? value : Div(Quaternion.Inverse(parentT.rotation) * (value - parentT.position), parentT.lossyScale);
        }

        public Quaternion rotation
        {
            get => parentT is null ? lr : parentT.rotation * lr;
            set => localRotation = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        // Unity 3: changing the parent keeps the world position, rotation and scale.
        public Transform parent
        {
            get => parentT;
            set
            {
                Vector3 p = position, s = lossyScale;
                Quaternion r = rotation;
                parentT?.children.Remove(this);
                parentT = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
                ls = value is null ? s : Div(s, value.lossyScale);
            }
        }

        static Vector3 Div(Vector3 a, Vector3 b) =>
            new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);

        public void Translate(Vector3 translation) => Translate(translation, Space.Self);
        public void Translate(Vector3 translation, Space relativeTo) =>
            position = position + (relativeTo == Space.World ? translation : TransformDirection(translation));
        public void Rotate(Vector3 eulerAngles) => localRotation = lr * Quaternion.Euler(eulerAngles);

        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, Vector3.up);
        }

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public Vector3 TransformDirection(float x, float y, float z) => rotation * new Vector3(x, y, z);
        public Vector3 InverseTransformPoint(Vector3 position) =>
            Div(Quaternion.Inverse(rotation) * (position - this.position), lossyScale);

        internal void CopyLocal(Transform from) { lp = from.lp; lr = from.lr; ls = from.ls; }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal readonly string method;
        internal bool done;
        long frame;
        double until = -1;
        Coroutine waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            // Compiler-made iterator types are named "<Method>d__N".
            string n = routine.GetType().Name;
            int a = n.IndexOf('<'), b = n.IndexOf('>');
            method = a >= 0 && b > a ? n.Substring(a + 1, b - a - 1) : n;
        }

        // Runs the routine up to its next yield; an exception ends it.
        internal void Advance()
        {
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Engine.Report(owner, method, e); more = false; }
            if (!more) { done = true; return; }
            frame = Engine.frame;
            until = -1;
            waitFor = null;
            var y = routine.Current;
            if (y is WaitForSeconds w) until = Time.Now + w.seconds;
            else if (y is Coroutine c) waitFor = c;
        }

        internal bool Ready => Engine.frame > frame && (waitFor is not null ? waitFor.done : until < 0 || Time.Now >= until - 1e-6);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The argument is ignored, and AddComponent here never adds the required type, whereas
        /// Unity adds a required component automatically when the script is added.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }
}
