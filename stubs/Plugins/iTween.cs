// Stand-in of the iTween plug-in (not iTween's code): Hash, MoveTo, MoveBy, MoveAdd, ColorTo and
// EaseType. As in iTween, a tween is a component added to the moved object (destroying the object
// ends it). It animates over frames ("time", or "speed" in units per second), after "delay", with
// "easetype" (an EaseType or its name; an unknown name falls back to easeOutExpo with a warning),
// then sends "oncomplete" (with "oncompleteparams") to "oncompletetarget" (default: the object).
// Keys are case-insensitive. "x"/"y"/"z" or "position"/"amount", "islocal"; ColorTo takes "color"
// or "r"/"g"/"b"/"a" and "includechildren" (default true) and tints SpriteRenderers, renderer
// materials and UI Graphics. A new tween of the same kind on an object replaces the running one.
using System;
using System.Collections;
using System.Collections.Generic;
using PluginStandIns;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInQuart, easeOutQuart, easeInOutQuart,
        easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
        easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, easeInBounce, easeOutBounce, easeInOutBounce, easeInBack, easeOutBack,
        easeInOutBack, easeInElastic, easeOutElastic, easeInOutElastic, punch
    }
    public enum LoopType { none, loop, pingPong }

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable(StringComparer.OrdinalIgnoreCase);
        // An odd count logs the error and gives an empty table in this stub, unlike iTween, whose
        // Hash returns null then.
        if (args.Length % 2 != 0) { Debug.LogError("Tween Error: Hash requires an even number of arguments!"); return h; }
        for (int i = 0; i < args.Length - 1; i += 2) h[args[i].ToString()] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", "to"); }
    public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
    public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, "move", "by"); }
    public static void MoveBy(GameObject target, Vector3 amount, float time) { MoveBy(target, Hash("amount", amount, "time", time)); }
    public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, args, "move", "add"); }
    public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, "color", "to"); }
    public static void ColorTo(GameObject target, Color color, float time) { ColorTo(target, Hash("color", color, "time", time)); }
    public static void Stop(GameObject target) { foreach (var t in target.GetComponents<iTween>()) Destroy(t); }
    public static void Stop(GameObject target, string type) { foreach (var t in target.GetComponents<iTween>()) if (t.type == type) Destroy(t); }
    public static void Stop() { foreach (var t in FindObjectsOfType<iTween>()) Destroy(t); }
    public static int Count(GameObject target) { return target.GetComponents<iTween>().Length; }

    public string type, method;
    public float time, delay;
    public bool isRunning;
    private Hashtable args;
    private string ease = "OutExpo";
    private float elapsed;
    private bool begun, finished;
    private Vector3 fromPos, toPos;
    private bool local;
    private readonly List<KeyValuePair<Func<Color>, Action<Color>>> colorTargets = new List<KeyValuePair<Func<Color>, Action<Color>>>();
    private readonly List<Color> fromColors = new List<Color>();

    private static void Launch(GameObject target, Hashtable args, string type, string method)
    {
        if (target == null) return;
        if (args == null) args = Hash();
        var ci = new Hashtable(StringComparer.OrdinalIgnoreCase);
        foreach (DictionaryEntry e in args) ci[e.Key.ToString()] = e.Value;
        foreach (var old in target.GetComponents<iTween>()) if (old.type == type) Destroy(old);
        var tw = target.AddComponent<iTween>();
        tw.type = type; tw.method = method; tw.args = ci;
        tw.delay = F(ci, "delay", 0f);
        tw.local = ci.ContainsKey("islocal") && Convert.ToBoolean(ci["islocal"]);
        tw.ease = EaseName(ci["easetype"]);
        tw.time = F(ci, "time", 1f);
    }

    private static float F(Hashtable h, string key, float def) { return h.ContainsKey(key) && h[key] != null ? Convert.ToSingle(h[key]) : def; }

    private static string EaseName(object v)
    {
        if (v == null) return "OutExpo";
        string s = v is EaseType et ? et.ToString() : v.ToString();
        if (!Enum.TryParse(s, true, out EaseType parsed)) { Debug.LogWarning("iTween: unknown easetype '" + s + "', using easeOutExpo"); return "OutExpo"; }
        switch (parsed)
        {
            // punch is eased linearly and spring with the OutBack curve in this stub, unlike
            // iTween, which has its own punch and spring curves.
            case EaseType.linear: case EaseType.punch: return "Linear";
            case EaseType.spring: return "OutBack";
            default: return parsed.ToString().Substring(4);
        }
    }

    private void Update()
    {
        if (finished) return;
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!begun) { begun = true; isRunning = true; Begin(); }
        float t = time <= 0f ? 1f : Mathf.Clamp01((elapsed - delay) / time);
        Apply(Easing.Evaluate(ease, t));
        // A "looptype" argument is never read, so every tween ends once t reaches 1 in this stub,
        // unlike iTween, which restarts loop tweens and runs pingPong tweens back and forth.
        if (t >= 1f) Complete();
    }

    private void Begin()
    {
        Transform tr = transform;
        if (type == "move")
        {
            fromPos = local ? tr.localPosition : tr.position;
            Vector3 dest = fromPos;
            if (method == "to")
            {
                if (args["position"] is Vector3 p) dest = p;
                else if (args["position"] is Transform pt) dest = local ? pt.localPosition : pt.position;
                if (args.ContainsKey("x")) dest.x = Convert.ToSingle(args["x"]);
                if (args.ContainsKey("y")) dest.y = Convert.ToSingle(args["y"]);
                if (args.ContainsKey("z")) dest.z = Convert.ToSingle(args["z"]);
            }
            else
            {
                Vector3 amount = args["amount"] is Vector3 a ? a : Vector3.zero;
                if (args.ContainsKey("x")) amount.x = Convert.ToSingle(args["x"]);
                if (args.ContainsKey("y")) amount.y = Convert.ToSingle(args["y"]);
                if (args.ContainsKey("z")) amount.z = Convert.ToSingle(args["z"]);
                dest = fromPos + amount;
            }
            toPos = dest;
            if (args.ContainsKey("speed") && !args.ContainsKey("time"))
            {
                float speed = Convert.ToSingle(args["speed"]);
                time = speed > 0f ? Vector3.Distance(fromPos, toPos) / speed : 0f;
            }
        }
        else
        {
            bool children = !args.ContainsKey("includechildren") || Convert.ToBoolean(args["includechildren"]);
            var targets = children ? GetComponentsInChildren<Component>(true) : GetComponents<Component>();
            foreach (var c in targets)
            {
                if (c is SpriteRenderer sr) colorTargets.Add(new KeyValuePair<Func<Color>, Action<Color>>(() => sr.color, v => sr.color = v));
                else if (c is Renderer r) colorTargets.Add(new KeyValuePair<Func<Color>, Action<Color>>(() => r.material.color, v => r.material.color = v));
                else if (c is UnityEngine.UI.Graphic g) colorTargets.Add(new KeyValuePair<Func<Color>, Action<Color>>(() => g.color, v => g.color = v));
            }
            foreach (var ct in colorTargets) fromColors.Add(ct.Key());
            if (args.ContainsKey("speed") && !args.ContainsKey("time")) time = 1f / Math.Max(0.0001f, Convert.ToSingle(args["speed"]));
        }
    }

    private Color TargetColor(Color from)
    {
        Color c = args["color"] is Color col ? col : from;
        if (args.ContainsKey("r")) c.r = Convert.ToSingle(args["r"]);
        if (args.ContainsKey("g")) c.g = Convert.ToSingle(args["g"]);
        if (args.ContainsKey("b")) c.b = Convert.ToSingle(args["b"]);
        if (args.ContainsKey("a")) c.a = Convert.ToSingle(args["a"]);
        return c;
    }

    private void Apply(float k)
    {
        if (type == "move")
        {
            Vector3 p = Vector3.LerpUnclamped(fromPos, toPos, k);
            if (local) transform.localPosition = p; else transform.position = p;
        }
        else
            for (int i = 0; i < colorTargets.Count; i++)
            {
                Color from = fromColors[i], to = TargetColor(from);
                colorTargets[i].Value(new Color(from.r + (to.r - from.r) * k, from.g + (to.g - from.g) * k, from.b + (to.b - from.b) * k, from.a + (to.a - from.a) * k));
            }
    }

    private void Complete()
    {
        finished = true; isRunning = false;
        Destroy(this);
        // Only "oncomplete" is sent; "onstart" and "onupdate" arguments are ignored in this stub,
        // unlike iTween, which sends them when the tween starts and on each frame it runs.
        object name = args["oncomplete"];
        if (name == null) return;
        GameObject receiver = args["oncompletetarget"] as GameObject ?? gameObject;
        if (receiver == null) return;
        object param = args["oncompleteparams"];
        receiver.SendMessage(name.ToString(), param, SendMessageOptions.DontRequireReceiver);
    }
}

