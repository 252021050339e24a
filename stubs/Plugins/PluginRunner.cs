// Helpers of the plug-in stand-ins (not any maker's code): a hidden DontDestroyOnLoad object whose
// Update drives DOTween tweens and hosts LeanLoader's coroutines, and the easing curves that the
// DOTween and iTween stand-ins share.
using System;
using System.Collections;
using UnityEngine;

namespace PluginStandIns
{
    public sealed class PluginRunner : MonoBehaviour
    {
        private static PluginRunner instance;
        public static PluginRunner Get()
        {
            if (instance == null)
            {
                var go = new GameObject("[PluginRunner]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<PluginRunner>();
            }
            return instance;
        }
        public static event Action Tick;
        private void Update() { Tick?.Invoke(); }
        public static Coroutine Run(IEnumerator routine) { return Get().StartCoroutine(routine); }
    }

    /// <summary>Easing curves by name: "Linear", "InQuad", "OutQuad", "InOutQuad", Sine, Cubic, Quart,
    /// Quint, Expo, Circ, Back, Elastic, Bounce (each with In/Out/InOut).</summary>
    public static class Easing
    {
        public static float Evaluate(string kind, float t)
        {
            t = Mathf.Clamp01(t);
            if (string.IsNullOrEmpty(kind) || kind == "Linear") return t;
            string mode, curve;
            if (kind.StartsWith("InOut")) { mode = "InOut"; curve = kind.Substring(5); }
            else if (kind.StartsWith("In")) { mode = "In"; curve = kind.Substring(2); }
            else if (kind.StartsWith("Out")) { mode = "Out"; curve = kind.Substring(3); }
            else return t;
            Func<float, float> fin = In(curve);
            if (fin == null) return t;
            switch (mode)
            {
                case "In": return fin(t);
                case "Out": return 1f - fin(1f - t);
                default: return t < 0.5f ? fin(t * 2f) / 2f : 1f - fin((1f - t) * 2f) / 2f;
            }
        }

        private static Func<float, float> In(string curve)
        {
            switch (curve)
            {
                case "Sine": return x => 1f - (float)Math.Cos(x * Math.PI / 2);
                case "Quad": return x => x * x;
                case "Cubic": return x => x * x * x;
                case "Quart": return x => x * x * x * x;
                case "Quint": return x => x * x * x * x * x;
                case "Expo": return x => x == 0f ? 0f : (float)Math.Pow(2, 10 * (x - 1));
                case "Circ": return x => 1f - (float)Math.Sqrt(1 - x * x);
                case "Back": return x => x * x * (2.70158f * x - 1.70158f);
                case "Elastic": return x => x == 0f || x == 1f ? x : -(float)(Math.Pow(2, 10 * (x - 1)) * Math.Sin((x - 1.075) * 2 * Math.PI / 0.3));
                case "Bounce": return x => 1f - OutBounce(1f - x);
                default: return null;
            }
        }

        private static float OutBounce(float x)
        {
            if (x < 1 / 2.75f) return 7.5625f * x * x;
            if (x < 2 / 2.75f) { x -= 1.5f / 2.75f; return 7.5625f * x * x + 0.75f; }
            if (x < 2.5 / 2.75f) { x -= 2.25f / 2.75f; return 7.5625f * x * x + 0.9375f; }
            x -= 2.625f / 2.75f; return 7.5625f * x * x + 0.984375f;
        }
    }
}
