// Stand-in for the Unity engine (not Unity's code): legacy animation, audio, box physics and triggers, input,
// GUI elements, screen, camera, renderer and the other small types the game's scripts call. No renderer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // ---- Animation ----

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, ClampForever = 8 }

    public sealed class AnimationClip : Object
    {
        public float length { get; }
        public AnimationClip(float length) { this.length = length; }
    }

    public sealed class AnimationState
    {
        public string name { get; }
        public float length { get; }
        public float time { get; set; }
        public float speed { get; set; } = 1;
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public bool enabled { get; set; }
        public float normalizedTime { get => length > 0 ? time / length : 0; set => time = value * length; }

        internal AnimationState(string name, float length) { this.name = name; this.length = length; }
        internal AnimationState Copy() => (AnimationState)MemberwiseClone();
    }

    public sealed class Animation : Behaviour
    {
        List<AnimationState> states = new List<AnimationState>();
        public WrapMode wrapMode { get; set; }

        public AnimationState this[string name] => states.Find(s => s.name == name);

        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState(newName, clip.length));
        }

        public bool Play(string animation)
        {
            var s = this[animation];
            if (s == null) return false;
            Begin(s);
            // Always rewinds to the start; Unity's Play leaves an animation that is already
            // playing where it is and only stops the others.
            s.time = 0;
            return true;
        }

        public void CrossFade(string animation) => CrossFade(animation, 0.3f);
        /// <summary>
        /// fadeLength is ignored: other states on the same layer stop at once and nothing is
        /// blended, where Unity fades them over fadeLength seconds.
        /// </summary>
        public void CrossFade(string animation, float fadeLength)
        {
            var s = this[animation];
            if (s == null) return;
            if (!s.enabled) s.time = 0;
            Begin(s);
        }

        void Begin(AnimationState s)
        {
            foreach (var o in states) if (o != s && o.layer == s.layer) Halt(o);
            s.enabled = true;
        }

        static void Halt(AnimationState s) { s.enabled = false; s.time = 0; }

        public bool IsPlaying(string name) => this[name]?.enabled == true;
        public void Stop() { foreach (var s in states) Halt(s); }

        internal void Advance(float dt)
        {
            foreach (var s in states)
            {
                if (!s.enabled) continue;
                s.time += dt * s.speed;
                var mode = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
                if (mode == WrapMode.Loop) { if (s.length > 0) { s.time %= s.length; if (s.time < 0) s.time += s.length; } }
                else if (mode == WrapMode.ClampForever) { if (s.time > s.length) s.time = s.length; }
                else if (s.time >= s.length) Halt(s);
            }
        }

        internal override Component CloneTo(GameObject owner)
        {
            var c = (Animation)base.CloneTo(owner);
            c.states = states.Select(s => s.Copy()).ToList();
            return c;
        }
    }

    // ---- Audio ----

    public sealed class AudioClip : Object
    {
        public float length { get; }
        public AudioClip(float length) { this.length = length; }
    }

    public sealed class AudioSource : Behaviour
    {
        bool playing;
        float played;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool loop { get; set; }
        public bool isPlaying => playing;

        public void Play() { playing = clip is not null; played = 0; }
        public void Stop() { playing = false; played = 0; }

        internal void Advance(float dt)
        {
            if (!playing || loop) return;
            played += dt * Math.Abs(pitch);
            if (clip is null || played >= clip.length) Stop();
        }
    }

    // ---- Physics (axis-aligned boxes) ----

    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        internal virtual void Box(out Vector3 min, out Vector3 max) { min = max = transform.position; }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = new Vector3(1, 1, 1);

        /// <summary>
        /// The box ignores the transform's rotation, so a turned collider keeps an axis-aligned box
        /// here; Unity's BoxCollider turns with its transform.
        /// </summary>
        internal override void Box(out Vector3 min, out Vector3 max)
        {
            var c = transform.position + center;
            var s = Vector3.Scale(size, transform.lossyScale) * 0.5f;
            var h = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
            min = c - h; max = c + h;
        }
    }

    public sealed class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2;

        /// <summary>
        /// A box stands in for the capsule and the transform's scale is not applied, unlike Unity's
        /// CharacterController.
        /// </summary>
        internal override void Box(out Vector3 min, out Vector3 max)
        {
            var c = transform.position + center;
            var h = new Vector3(radius, height / 2, radius);
            min = c - h; max = c + h;
        }

        // Moves, then lands on a solid box whose top it reached or passed during this step.
        public CollisionFlags Move(Vector3 motion)
        {
            // Nothing blocks sideways or upward motion and Sides or Above is never returned;
            // Unity's controller slides along obstacles and reports those flags.
            var t = transform;
            t.position = t.position + motion;
            Box(out var min, out var max);
            float before = min.y - motion.y, land = float.NegativeInfinity;
            foreach (var o in Physics.Colliders())
            {
                if (o.isTrigger || ReferenceEquals(o.go, go)) continue;
                o.Box(out var bmin, out var bmax);
                if (min.x < bmax.x && bmin.x < max.x && min.z < bmax.z && bmin.z < max.z && min.y < bmax.y && bmax.y <= before + 0.01f)
                    land = Math.Max(land, bmax.y);
            }
            if (land == float.NegativeInfinity) return CollisionFlags.None;
            t.position = t.position + new Vector3(0, land - min.y, 0);
            return CollisionFlags.Below;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        static List<(Collider a, Collider b)> touching = new List<(Collider, Collider)>();
        static HashSet<(int, int)> touchingKeys = new HashSet<(int, int)>();

        internal static void Reset() { touching.Clear(); touchingKeys.Clear(); }

        internal static IEnumerable<Collider> Colliders() =>
            Engine.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();

        // Enter / Stay / Exit for every overlapping pair with a trigger on at least one side.
        internal static void Triggers()
        {
            var cols = Colliders().ToList();
            var boxes = cols.Select(c => { c.Box(out var mn, out var mx); return (mn, mx); }).ToList();
            var now = new List<(Collider, Collider)>();
            var nowKeys = new HashSet<(int, int)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (ReferenceEquals(a.go, b.go) || !(a.isTrigger || b.isTrigger) || !Overlap(boxes[i], boxes[j])) continue;
                    now.Add((a, b));
                    nowKeys.Add(Key(a, b));
                }
            foreach (var (a, b) in touching)
                if (!nowKeys.Contains(Key(a, b))) Send(a, b, "OnTriggerExit");
            foreach (var (a, b) in now)
                Send(a, b, touchingKeys.Contains(Key(a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
            touching = now;
            touchingKeys = nowKeys;
        }

        static (int, int) Key(Collider a, Collider b) => a.id < b.id ? (a.id, b.id) : (b.id, a.id);

        static bool Overlap((Vector3 mn, Vector3 mx) p, (Vector3 mn, Vector3 mx) q) =>
            p.mn.x < q.mx.x && q.mn.x < p.mx.x && p.mn.y < q.mx.y && q.mn.y < p.mx.y && p.mn.z < q.mx.z && q.mn.z < p.mx.z;

        static void Send(Collider a, Collider b, string message)
        {
            Engine.Deliver(a.go, message, b);
            Engine.Deliver(b.go, message, a);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) =>
            Cast(origin, direction, float.PositiveInfinity, out hitInfo);

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) =>
            Cast(start, end - start, (end - start).magnitude, out hitInfo);

        // Nearest box along the ray; a box that holds the origin (the caster's own) is not hit, as in PhysX.
        static bool Cast(Vector3 o, Vector3 direction, float maxDistance, out RaycastHit hit)
        {
            hit = default;
            var d = direction.normalized;
            if (d == Vector3.zero) return false;
            bool found = false;
            float best = maxDistance;
            foreach (var c in Colliders())
            {
                c.Box(out var mn, out var mx);
                if (o.x >= mn.x && o.x <= mx.x && o.y >= mn.y && o.y <= mx.y && o.z >= mn.z && o.z <= mx.z) continue;
                float near = 0, far = float.PositiveInfinity;
                if (!Slab(o.x, d.x, mn.x, mx.x, ref near, ref far) || !Slab(o.y, d.y, mn.y, mx.y, ref near, ref far) ||
                    !Slab(o.z, d.z, mn.z, mx.z, ref near, ref far) || near > best) continue;
                best = near;
                found = true;
                hit = new RaycastHit { point = o + d * near, distance = near, collider = c };
            }
            return found;
        }

        static bool Slab(float o, float d, float mn, float mx, ref float near, ref float far)
        {
            if (Math.Abs(d) < 1e-9f) return o >= mn && o <= mx;
            float t1 = (mn - o) / d, t2 = (mx - o) / d;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }

    // ---- Input ----

    public enum KeyCode { Escape = 27 }

    // Axes and buttons come from ProjectSettings/InputManager.txt beside the program:
    // "<name> <positive key> [<negative key>]" per line, '#' starts a comment.
    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), last = new HashSet<string>(), next = new HashSet<string>();
        static bool cleared;
        static Dictionary<string, string[]> axes;
        static readonly Dictionary<string, float> sensitivity = new Dictionary<string, float>(), values = new Dictionary<string, float>();

        internal static void Reset() { held.Clear(); last.Clear(); next.Clear(); values.Clear(); cleared = false; axes = null; }
        internal static void SetKeys(string[] keys) => next = new HashSet<string>(keys.Select(k => k.ToLowerInvariant()));

        // an axis with a sensitivity moves toward the keys' direction at that many units per second
        internal static void NextFrame()
        {
            last = held; held = new HashSet<string>(next); cleared = false;
            Keys("", null);
            foreach (var a in axes.Where(a => a.Value.Length > 1))
            {
                float target = (held.Contains(a.Value[0]) ? 1 : 0) - (held.Contains(a.Value[1]) ? 1 : 0);
                values.TryGetValue(a.Key, out var v);
                values[a.Key] = sensitivity.TryGetValue(a.Key, out var s) ? Mathf.MoveTowards(v, target, s * Time.deltaTime) : target;
            }
        }

        static bool Now(string key) => !cleared && held.Contains(key);
        static bool Down(string key) => Now(key) && !last.Contains(key);
        static bool Up(string key) => !cleared && !held.Contains(key) && last.Contains(key);

        /// <summary>
        /// An unknown key name simply reads as not held here; Unity throws an ArgumentException for
        /// a key name it does not know.
        /// </summary>
        public static bool GetKey(string name) => Now(name.ToLowerInvariant());
        public static bool GetKeyDown(KeyCode key) => Down(key.ToString().ToLowerInvariant());
        public static void ResetInputAxes() { cleared = true; values.Clear(); }

        public static float GetAxis(string axisName)
        {
            var k = Keys(axisName, "Axis");
            if (k.Length == 1) return Now(k[0]) ? 1 : 0;
            return cleared ? 0 : values.TryGetValue(axisName, out var v) ? v : 0;
        }
        public static bool GetButton(string buttonName) => Now(Keys(buttonName, "Button")[0]);
        public static bool GetButtonDown(string buttonName) => Down(Keys(buttonName, "Button")[0]);
        public static bool GetButtonUp(string buttonName) => Up(Keys(buttonName, "Button")[0]);

        static string[] Keys(string name, string kind)
        {
            if (axes == null)
            {
                axes = new Dictionary<string, string[]>();
                var path = AppContext.BaseDirectory + "ProjectSettings/InputManager.txt";
                if (File.Exists(path))
                    foreach (var raw in File.ReadAllLines(path))
                    {
                        int hash = raw.IndexOf('#');
                        var w = (hash >= 0 ? raw.Substring(0, hash) : raw).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                        if (w.Length >= 2) axes[w[0]] = w.Skip(1).Take(2).Select(k => k.ToLowerInvariant()).ToArray();
                        if (w.Length >= 4) sensitivity[w[0]] = float.Parse(w[3], System.Globalization.CultureInfo.InvariantCulture);
                    }
            }
            if (kind == null) return null;
            if (axes.TryGetValue(name, out var keys)) return keys;
            throw new ArgumentException("Input " + kind + " " + name + " is not setup.");
        }
    }

    // ---- GUI ----

    public sealed class GUISkin : Object { }

    public class GUI
    {
        static GUISkin current;
        public static GUISkin skin { get => current ??= new GUISkin(); set => current = value; }
        public static void Box(Rect position, Texture image) { }
        /// <summary>
        /// Returns the text cut to maxLength and never takes typing; Unity's TextField draws the
        /// field and returns what the user types into it.
        /// </summary>
        public static string TextField(Rect position, string text, int maxLength) =>
            text != null && text.Length > maxLength ? text.Substring(0, maxLength) : text;
    }

    public enum EventType { Repaint = 7 }

    // The frame loop calls OnGUI once a frame, as its repaint pass.
    public sealed class Event
    {
        public static Event current { get; } = new Event();
        /// <summary>
        /// Always Repaint; in Unity the current event's type changes between passes such as Layout
        /// and Repaint.
        /// </summary>
        public EventType type => EventType.Repaint;
    }

    public class GUIElement : Behaviour { }

    public sealed class GUITexture : GUIElement
    {
        public Texture texture { get; set; }
        public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset { get; set; }
    }

    public sealed class GUIText : GUIElement
    {
        string value = "";
        Material mat;
        public Vector2 pixelOffset { get; set; }
        public Material material { get => mat ??= new Material(); set => mat = value; }

        public string text
        {
            get => value;
            set
            {
                if (this.value == value) return;
                this.value = value;
                if (go.inScene && Engine.Live) Engine.Log("text " + go.name + " \"" + (value ?? "").Replace("\r", "").Replace("\n", "\\n") + "\"");
            }
        }

        internal override Component CloneTo(GameObject owner)
        {
            var c = (GUIText)base.CloneTo(owner);
            if (mat is not null) c.mat = mat.Copy();
            return c;
        }
    }

    // ---- Screen, quality ----

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    // The window the HUD is laid out for (906 px wide) inside a larger desktop.
    public static class Screen
    {
        const int WindowWidth = 906, WindowHeight = 600;
        static bool full;
        public static int width { get; private set; } = WindowWidth;
        public static int height { get; private set; } = WindowHeight;
        /// <summary>
        /// Fixed at 1920 by 1080 whatever the display; Unity reports the desktop's real resolution.
        /// </summary>
        public static Resolution currentResolution => new Resolution { width = 1920, height = 1080 };

        public static bool fullScreen
        {
            get => full;
            set { full = value; if (!value) { width = WindowWidth; height = WindowHeight; } }
        }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width; Screen.height = height; full = fullscreen;
        }

        internal static void Reset() { fullScreen = false; }
    }

    public enum QualityLevel { Fastest = 0, Fast = 1, Simple = 2, Good = 3, Beautiful = 4, Fantastic = 5 }

    public sealed class QualitySettings : Object
    {
        public static QualityLevel currentLevel { get; set; } = QualityLevel.Good;
    }

    // ---- Camera, rendering ----

    public sealed class Camera : Behaviour
    {
        public float depth { get; set; }
        public float nearClipPlane { get; set; } = 0.3f;
        public float fieldOfView { get; set; } = 60;

        // x, y in pixels, z in world units in front of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = (float)Math.Tan(fieldOfView * Math.PI / 360.0) * position.z;
            float w = h * Screen.width / Screen.height;
            var local = new Vector3((position.x / Screen.width * 2 - 1) * w, (position.y / Screen.height * 2 - 1) * h, position.z);
            return transform.position + transform.rotation * local;
        }
    }

    public class Texture : Object { }

    public enum TextureFormat { RGB24 = 3 }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }   // no renderer: stays blank
        public void Apply() { }
    }

    public sealed class Material : Object
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
        public Texture mainTexture { get; set; }
        internal Material Copy() => new Material { color = color, mainTexture = mainTexture, name = name };
    }

    public class Renderer : Component
    {
        Material mat;
        public bool enabled { get; set; } = true;
        public Material material { get => mat ??= new Material(); set => mat = value; }

        internal override Component CloneTo(GameObject owner)
        {
            var c = (Renderer)base.CloneTo(owner);
            if (mat is not null) c.mat = mat.Copy();
            return c;
        }
    }

    public sealed class ParticleEmitter : Component
    {
        public bool emit { get; set; }
    }

    // ---- Web, debug ----

    public sealed class WWWForm
    {
        public void AddField(string fieldName, string value) { }
        public void AddField(string fieldName, int i) { }
    }

    // No network here: the request gets nothing back.
    public sealed class WWW
    {
        public WWW(string url, WWWForm form) { }
        public string data => "";
    }

    public static class Debug
    {
        /// <summary>
        /// Drops the message; Unity writes it to the console and log.
        /// </summary>
        public static void Log(object message) { }
    }
}
