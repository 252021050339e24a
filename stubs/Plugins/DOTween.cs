// Stand-in of the DOTween plug-in (DG.Tweening; not DOTween's code): the members the scripts call.
// Tweens really animate: the hidden plug-in runner advances them each Update by Time.deltaTime
// (unscaled after SetUpdate(true)), sets the value, and calls onComplete at the end. The start
// value is taken when the tween first runs (after its delay). Default ease: OutQuad.
using System;
using System.Collections.Generic;
using PluginStandIns;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);

    public enum Ease
    {
        Unset = 0, Linear = 1, InSine = 2, OutSine = 3, InOutSine = 4, InQuad = 5, OutQuad = 6, InOutQuad = 7,
        InCubic = 8, OutCubic = 9, InOutCubic = 10, InQuart = 11, OutQuart = 12, InOutQuart = 13, InQuint = 14,
        OutQuint = 15, InOutQuint = 16, InExpo = 17, OutExpo = 18, InOutExpo = 19, InCirc = 20, OutCirc = 21,
        InOutCirc = 22, InElastic = 23, OutElastic = 24, InOutElastic = 25, InBack = 26, OutBack = 27, InOutBack = 28,
        InBounce = 29, OutBounce = 30, InOutBounce = 31,
    }
    public enum RotateMode { Fast = 0, FastBeyond360 = 1, WorldAxisAdd = 2, LocalAxisAdd = 3 }
    public enum LoopType { Restart = 0, Yoyo = 1, Incremental = 2 }

    public abstract class Tween
    {
        public TweenCallback onComplete, onUpdate, onKill, onStart;
        public object target;
        public float duration, delay;
        public Ease easeType = Ease.Unset;
        public bool isIndependentUpdate;
        public int loops = 1;
        public LoopType loopType;
        internal float elapsed;
        internal int loopsDone;
        internal bool started, killed, paused, complete;

        internal abstract void Begin();
        internal abstract void Apply(float eased);
        internal bool TargetGone { get { return target is UnityEngine.Object o && o == null; } }

        /// <summary>Advances; returns false when the tween is over.</summary>
        internal bool Step(float dt)
        {
            if (killed) return false;
            if (TargetGone) { killed = true; return false; }
            if (paused) return true;
            elapsed += dt;
            if (elapsed < delay) return true;
            if (!started) { started = true; Begin(); Call(onStart); }
            float t = duration <= 0f ? 1f : Mathf.Clamp01((elapsed - delay) / duration);
            // Only Yoyo changes the direction here, so Incremental loops replay from the same
            // start value as Restart does. In DOTween, Incremental loops carry on from where the
            // previous loop ended.
            bool back = loopType == LoopType.Yoyo && loopsDone % 2 == 1;
            Apply(Easing.Evaluate((easeType == Ease.Unset ? DOTween.defaultEaseType : easeType).ToString(), back ? 1f - t : t));
            Call(onUpdate);
            if (t < 1f) return true;
            loopsDone++;
            if (loops < 0 || loopsDone < loops) { elapsed = delay; return true; }
            Finish();
            return false;
        }

        internal void Finish()
        {
            if (complete) return;
            complete = true; killed = true;
            Call(onComplete);
            Call(onKill);
        }

        internal static void Call(TweenCallback cb)
        {
            if (cb == null) return;
            try { cb(); } catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>Jumps to the end value and completes (calls onComplete).</summary>
        public void Complete()
        {
            if (killed) return;
            if (!started) { started = true; Begin(); }
            bool back = loopType == LoopType.Yoyo && loops > 0 && loops % 2 == 0;
            Apply(back ? 0f : 1f);
            Finish();
        }
        public void Kill(bool complete = false) { if (complete) Complete(); else if (!killed) { killed = true; Call(onKill); } }
        public bool IsActive() { return !killed; }
        public bool IsPlaying() { return !killed && !paused; }
        public bool IsComplete() { return complete; }
        public void Pause() { paused = true; }
        public void Play() { paused = false; }
        /// <summary>
        /// Both report a single loop: Duration returns one loop's length, and Elapsed starts again
        /// from zero on each loop. DOTween's Duration() and Elapsed() count every loop by default.
        /// </summary>
        public float Duration() { return duration; }
        public float Elapsed() { return Math.Max(0f, elapsed - delay); }
    }

    public abstract class Tweener : Tween { }

    internal sealed class ValueTweener<T> : Tweener
    {
        private readonly Func<T> getter;
        private readonly Action<T> setter;
        private readonly Func<T, T, float, T> lerp;
        private readonly T endValue;
        private T startValue;
        public ValueTweener(object target, Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            this.target = target; this.getter = getter; this.setter = setter; this.endValue = endValue; this.duration = duration; this.lerp = lerp;
        }
        internal override void Begin() { startValue = getter(); }
        internal override void Apply(float eased) { setter(lerp(startValue, endValue, eased)); }
    }

    public static class DOTween
    {
        public static Ease defaultEaseType = Ease.OutQuad;
        public static float timeScale = 1f;
        private static readonly List<Tween> tweens = new List<Tween>();
        private static bool hooked;

        internal static T Add<T>(T t) where T : Tween
        {
            if (!hooked) { hooked = true; PluginRunner.Tick += Update; }
            PluginRunner.Get();
            tweens.Add(t);
            return t;
        }

        private static void Update()
        {
            foreach (var t in tweens.ToArray())
            {
                float dt = (t.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime) * timeScale;
                if (!t.Step(dt)) tweens.Remove(t);
            }
        }

        public static void Init() { PluginRunner.Get(); }
        /// <summary>Kills the tweens of that target (complete: jump to their end first); returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (var t in tweens.ToArray())
                if (ReferenceEquals(t.target, targetOrId) && !t.killed) { t.Kill(complete); n++; }
            tweens.RemoveAll(t => t.killed);
            return n;
        }
        public static int KillAll(bool complete = false)
        {
            int n = 0;
            foreach (var t in tweens.ToArray()) if (!t.killed) { t.Kill(complete); n++; }
            tweens.Clear();
            return n;
        }
        public static int Complete(object targetOrId) { return Kill(targetOrId, true); }
        public static bool IsTweening(object targetOrId) { return tweens.Exists(t => ReferenceEquals(t.target, targetOrId) && !t.killed); }
        public static int TotalPlayingTweens() { return tweens.FindAll(t => !t.killed && !t.paused).Count; }

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return Add(new ValueTweener<float>(null, () => getter(), v => setter(v), endValue, duration, Mathf.LerpUnclamped));
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.easeType = ease; return t; }
        /// <summary>isIndependentUpdate true: runs on unscaled time (ignores Time.timeScale).</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.isIndependentUpdate = isIndependentUpdate; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops == 0 ? 1 : loops; t.loopType = loopType; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
        /// <summary>
        /// The argument is ignored, so a tween is always killed and dropped from the list once it
        /// finishes. In DOTween, SetAutoKill(false) keeps a finished tween alive so it can be
        /// rewound or replayed.
        /// </summary>
        public static T SetAutoKill<T>(this T t, bool autoKill) where T : Tween { return t; }
    }

    public static class ShortcutExtensions
    {
        private static Tweener V3(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration, bool snapping)
        {
            Action<Vector3> setter = snapping ? v => set(new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z))) : set;
            return DOTween.Add(new ValueTweener<Vector3>(target, get, setter, end, duration, Vector3.LerpUnclamped));
        }
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return V3(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, snapping);
        }
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return V3(target, () => target.position, v => target.position = v, endValue, duration, snapping);
        }
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return V3(target, () => target.localScale, v => target.localScale = v, endValue, duration, false);
        }
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }
        /// <summary>Tweens localEulerAngles (Fast: the shortest way per axis).</summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 start = Vector3.zero, end = endValue;
            return DOTween.Add(new ValueTweener<Vector3>(target,
                () =>
                {
                    start = target.localEulerAngles;
                    // Fast works per Euler axis and picks the shortest signed angle, so start 350
                    // with end 10 gives d = 20 and tweens 350 to 370. WorldAxisAdd and
                    // LocalAxisAdd both just add endValue to the start angles. DOTween rotates
                    // those two modes about the world or local axes instead.
                    if (mode == RotateMode.Fast)
                        for (int i = 0; i < 3; i++) { float d = Mathf.Repeat(endValue[i] - start[i] + 180f, 360f) - 180f; end[i] = start[i] + d; }
                    else if (mode != RotateMode.FastBeyond360) end = start + endValue;
                    return start;
                },
                v => target.localEulerAngles = v, endValue, duration, (a, b, t) => Vector3.LerpUnclamped(a, end, t)));
        }
        public static Tweener DOFade(this Material target, float endValue, float duration)
        {
            return DOTween.Add(new ValueTweener<float>(target, () => target.color.a, a => { var c = target.color; c.a = a; target.color = c; }, endValue, duration, Mathf.LerpUnclamped));
        }
        /// <summary>Kills the tweens whose target is this component; complete: jump to their end first.</summary>
        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
        public static int DOComplete(this Component target) { return DOTween.Kill(target, true); }
    }
}

namespace DG.Tweening.Core
{
    /// <summary>Present because the scripts import this namespace; the shortcuts return Tweener.</summary>
    public abstract class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct { }
}

namespace DG.Tweening.Plugins.Options
{
    /// <summary>Present because the scripts import this namespace.</summary>
    public struct VectorOptions { public bool snapping; }
    public struct FloatOptions { public bool snapping; }
}
