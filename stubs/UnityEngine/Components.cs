// Stand-in of Unity's built-in components (not Unity's code): Renderer, SpriteRenderer, colliders,
// Rigidbody2D, Camera (plain screen/world maths: 1 world unit = 1 pixel, origin bottom-left),
// Animator (keeps its parameters; a trigger's clip sends its end event), Physics (Raycast hits BoxColliders),
// Physics2D (box colliders under a point; the fixed step's trigger pass between boxes), Canvas.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [NoCopy] private Material _material;
        public Material sharedMaterial;
        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public int sortingLayerID;
        /// <summary>Like Unity: the first read gives the renderer its own copy of the shared material.</summary>
        public Material material
        {
            get { if (_material == null) { _material = sharedMaterial != null ? new Material(sharedMaterial) : new Material(); sharedMaterial = _material; } return _material; }
            set { _material = value; sharedMaterial = value; }
        }
        /// <summary>
        /// Always gives a one-element array of the single material, and the setter keeps only the
        /// first entry. Unity keeps one material per sub-mesh.
        /// </summary>
        public Material[] materials { get { return new[] { material }; } set { material = value != null && value.Length > 0 ? value[0] : null; } }
        /// <summary>
        /// Unity sets isVisible from whether any camera renders the object. Here it is only the
        /// renderer's flag and the object's active state.
        /// </summary>
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        /// <summary>
        /// A zero-size box at the transform position. Unity gives the world-space bounds of the
        /// drawn geometry.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public enum SpriteDrawMode { Simple = 0, Sliced = 1, Tiled = 2 }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
        public Vector2 size;
        public SpriteDrawMode drawMode;
    }

    public class LineRenderer : Renderer
    {
        public int positionCount;
        public float startWidth, endWidth;
        public Color startColor = Color.white, endColor = Color.white;
        public bool useWorldSpace = true;
        private readonly List<Vector3> points = new List<Vector3>();
        /// <summary>
        /// The list grows to fit any index, and positionCount is not consulted. Unity rejects an
        /// index at or beyond positionCount.
        /// </summary>
        public void SetPosition(int index, Vector3 position) { while (points.Count <= index) points.Add(Vector3.zero); points[index] = position; }
        public Vector3 GetPosition(int index) { return index < points.Count ? points[index] : Vector3.zero; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }
    public class BoxCollider : Collider { public Vector3 size = Vector3.one; public Vector3 center; }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public Rigidbody2D attachedRigidbody { get { return GetComponent<Rigidbody2D>(); } }
        /// <summary>
        /// Only BoxCollider2D overrides this, so CircleCollider2D and PolygonCollider2D never hold
        /// a point in this stub.
        /// </summary>
        public virtual bool OverlapPoint(Vector2 point) { return false; }
    }
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        /// <summary>Axis-aligned box around the world position, scaled by lossyScale (rotation ignored).</summary>
        private void Box(out Vector2 centre, out Vector2 half)
        {
            Vector3 c = transform.position, s = transform.lossyScale;
            centre = new Vector2(c.x + offset.x * s.x, c.y + offset.y * s.y);
            half = new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2);
        }
        public override bool OverlapPoint(Vector2 point)
        {
            Box(out var c, out var h);
            return Math.Abs(point.x - c.x) <= h.x && Math.Abs(point.y - c.y) <= h.y;
        }
        internal bool Overlaps(BoxCollider2D other)
        {
            Box(out var c, out var h); other.Box(out var oc, out var oh);
            return Math.Abs(c.x - oc.x) <= h.x + oh.x && Math.Abs(c.y - oc.y) <= h.y + oh.y;
        }
    }
    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
    public class PolygonCollider2D : Collider2D { }

    public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }
    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity, gravityScale = 1f, mass = 1f;
        public bool isKinematic, simulated = true;
        public RigidbodyType2D bodyType;
        public Vector2 position { get { return transform.position; } set { transform.position = value; } }
        /// <summary>
        /// Moves at once through the transform. Unity applies MovePosition during the next physics
        /// step.
        /// </summary>
        public void MovePosition(Vector2 p) { position = p; }
        /// <summary>
        /// Adds f / mass straight to velocity with no time step. For example, f = (10, 0) with mass
        /// 2 adds (5, 0). Unity's default force mode scales by the fixed step.
        /// </summary>
        public void AddForce(Vector2 f) { velocity += f / Math.Max(mass, 1e-4f); }
    }

    public sealed class Physics
    {
        /// <summary>Nearest live BoxCollider hit (axis-aligned at transform.position + center, size × lossyScale).</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            float best = float.MaxValue;
            foreach (var o in EngineLoop.FindAll(typeof(BoxCollider)))
            {
                var b = (BoxCollider)o;
                if (!b.enabled || !b.gameObject.activeInHierarchy) continue;
                Vector3 c = b.transform.position + b.center, h = Vector3.Scale(b.size, b.transform.lossyScale) * 0.5f;
                // With t0 starting at 0, a ray whose origin is inside a box hits it at distance 0.
                // Unity's raycasts do not report colliders the ray starts inside.
                float t0 = 0f, t1 = float.MaxValue;
                for (int i = 0; i < 3 && t0 <= t1; i++)
                {
                    float o0 = ray.origin[i], d = ray.direction[i], lo = c[i] - Math.Abs(h[i]), hi = c[i] + Math.Abs(h[i]);
                    if (Math.Abs(d) < 1e-6f) { if (o0 < lo || o0 > hi) t0 = float.MaxValue; continue; }
                    float a = (lo - o0) / d, z = (hi - o0) / d;
                    t0 = Math.Max(t0, Math.Min(a, z)); t1 = Math.Min(t1, Math.Max(a, z));
                }
                if (t0 <= t1 && t0 < best) { best = t0; hitInfo = new RaycastHit { collider = b, distance = t0, point = ray.GetPoint(t0) }; }
            }
            return hitInfo.collider != null;
        }
        /// <summary>
        /// These overloads always report no hit, and RaycastAll is always empty, whatever lies in
        /// the scene.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { hitInfo = default(RaycastHit); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = default(RaycastHit); return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction) { return false; }
        public static RaycastHit[] RaycastAll(Ray ray) { return new RaycastHit[0]; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
        public Vector2 point { get; set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public static implicit operator bool(RaycastHit2D h) { return h.collider != null; }
    }

    public sealed class Physics2D
    {
        /// <summary>The enabled colliders of active objects whose shape holds the point.</summary>
        public static Collider2D[] OverlapPointAll(Vector2 point) { return EngineLoop.FindAll(typeof(Collider2D)).Cast<Collider2D>().Where(c => c.enabled && c.OverlapPoint(point)).ToArray(); }
        /// <summary>
        /// These overloads give fixed empty or null results, and IgnoreLayerCollision does nothing.
        /// </summary>
        public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask) { return new Collider2D[0]; }
        public static Collider2D OverlapPoint(Vector2 point) { return null; }
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return default(RaycastHit2D); }
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) { return default(RaycastHit2D); }
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) { }

        private static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        /// <summary>The fixed step's trigger pass: two enabled box colliders of active objects that start to
        /// overlap, one a trigger and one with a Rigidbody2D, each get OnTriggerEnter2D once.</summary>
        internal static void TriggerPass()
        {
            var boxes = EngineLoop.FindAll(typeof(BoxCollider2D)).Cast<BoxCollider2D>().Where(c => c.enabled).ToArray();
            var bodies = boxes.Select(c => c.attachedRigidbody != null).ToArray();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && (bodies[i] || bodies[j]) && boxes[i].Overlaps(boxes[j])) now.Add((boxes[i], boxes[j]));
            // Only newly overlapping pairs get a message. Pairs that stop overlapping are dropped
            // with no OnTriggerExit2D, and no OnTriggerStay2D is sent, unlike Unity.
            var entered = now.Where(p => !touching.Contains(p)).ToArray();
            touching = now;
            foreach (var (a, b) in entered)
            {
                a.gameObject.SendMessage("OnTriggerEnter2D", b, SendMessageOptions.DontRequireReceiver);
                b.gameObject.SendMessage("OnTriggerEnter2D", a, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
        /// <summary>
        /// Every name maps to layer 0, and GetMask gives 0. Unity returns -1 for an unknown layer
        /// name and a bitmask from GetMask.
        /// </summary>
        public static int NameToLayer(string name) { return 0; }
        public static int GetMask(params string[] names) { return 0; }
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    /// <summary>Screen and world coincide: world (x, y) = screen pixel (x, y), z passes through.</summary>
    public sealed class Camera : Behaviour
    {
        internal static Camera mainField;
        /// <summary>The first live camera tagged MainCamera, or any live camera; settable by tests.</summary>
        public static Camera main
        {
            get
            {
                if (mainField) return mainField;
                // Falls back to any camera found. Unity's Camera.main gives null when no enabled
                // camera is tagged MainCamera.
                Camera any = null;
                foreach (var o in EngineLoop.FindAll(typeof(Camera))) { var c = (Camera)o; if (c.CompareTag("MainCamera")) return c; any = any ?? c; }
                return any;
            }
            set { mainField = value; }
        }
        public static Camera current { get { return main; } }
        public float orthographicSize = 5f, fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth;
        public bool orthographic = true;
        public Color backgroundColor = Color.black;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public int cullingMask = -1;
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        public Rect pixelRect { get { return new Rect(0, 0, Screen.width, Screen.height); } }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
        public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
        public Vector3 ViewportToScreenPoint(Vector3 p) { return new Vector3(p.x * Screen.width, p.y * Screen.height, p.z); }
        public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
        public Vector3 ViewportToWorldPoint(Vector3 p) { return ViewportToScreenPoint(p); }
        public Vector3 WorldToViewportPoint(Vector3 p) { return ScreenToViewportPoint(p); }
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(new Vector3(p.x, p.y, -10f), Vector3.forward); }
    }

    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }
    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public Camera worldCamera;
        public float scaleFactor = 1f;
        public int sortingOrder;
        public bool overrideSorting;
        public static void ForceUpdateCanvases() { }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1f;
        public RuntimeAnimatorController runtimeAnimatorController;
        /// <summary>The last state passed to Play (for tests).</summary>
        public string CurrentState { get; private set; }
        public readonly List<string> Triggers = new List<string>();
        /// <summary>Per trigger, the clip it starts: the animation event at the clip's end and the clip's length in seconds (from the prefab listing).</summary>
        internal readonly Dictionary<string, (string Event, float Length)> Clips = new Dictionary<string, (string Event, float Length)>();
        [NoCopy] private string clipEvent;
        [NoCopy] private float clipLeft;
        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
        public void Play(string stateName, int layer, float normalizedTime) { CurrentState = stateName; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        /// <summary>
        /// A missing or wrongly typed parameter silently gives false or 0 here. Unity logs a
        /// warning for a parameter that does not exist.
        /// </summary>
        public bool GetBool(string name) { return parameters.TryGetValue(name, out var v) && v is bool b && b; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out var v) && v is int i ? i : 0; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out var v) && v is float f ? f : 0f; }
        public void SetTrigger(string name)
        {
            parameters[name] = true; Triggers.Add(name);
            if (Clips.TryGetValue(name, out var clip)) { clipEvent = clip.Event; clipLeft = clip.Length; }
        }
        public void ResetTrigger(string name) { parameters.Remove(name); }
        public void Rebind() { parameters.Clear(); }
        /// <summary>Runs the started clip on; at its end its event goes to the object's scripts, as an animation event does.</summary>
        public void Update(float deltaTime)
        {
            if (clipEvent == null || (clipLeft -= deltaTime * speed) > 0f) return;
            string e = clipEvent;
            clipEvent = null;
            gameObject.SendMessage(e);
        }
    }
    public class RuntimeAnimatorController : Object { }
}
