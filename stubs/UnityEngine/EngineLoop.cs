// Stand-in of Unity's player loop (not Unity's code): the one frame loop that the example and the
// tests run. It keeps the scene's objects, calls the components' messages by reflection (Awake,
// OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy, ...), runs the 2D trigger pass
// after FixedUpdate, resumes coroutines, fires Invoke timers, runs animators' clips before LateUpdate,
// runs deferred Destroy and scene loads, and advances Time by a fixed step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        /// <summary>Seconds of game time per frame (Time.deltaTime when timeScale is 1).</summary>
        public static float FrameStep = 0.02f;
        /// <summary>Milliseconds the loop sleeps each frame so other threads (sockets) progress.</summary>
        public static int SleepMsPerFrame = 1;
        /// <summary>Set by Application.Quit; Run stops when it is set. Cleared by Reset, or by a test that saw the quit.</summary>
        public static bool QuitRequested { get; set; }
        /// <summary>True while a frame is running (then Destroy and LoadScene wait for its end).</summary>
        public static bool InFrame { get; private set; }
        public static int FrameCount { get { return Time.frameCount; } }

        private static string resourcesPath;
        /// <summary>The folder Resources.Load reads. Default: &lt;repo root&gt;/Resources, the repo root being
        /// the first directory above AppContext.BaseDirectory that holds both "Resources" and "src".</summary>
        public static string ResourcesPath
        {
            get
            {
                if (resourcesPath != null) return resourcesPath;
                for (var d = new System.IO.DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
                    if (System.IO.Directory.Exists(System.IO.Path.Combine(d.FullName, "Resources")) && System.IO.Directory.Exists(System.IO.Path.Combine(d.FullName, "src")))
                        return resourcesPath = System.IO.Path.Combine(d.FullName, "Resources");
                return resourcesPath = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
            }
            set { resourcesPath = value; Resources.ClearCache(); }
        }

        private static readonly object sync = new object();
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> routines = new List<Coroutine>();
        private static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        private static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        private static string pendingScene;
        private static readonly Stopwatch clock = Stopwatch.StartNew();

        private class InvokeEntry { public MonoBehaviour owner; public string name; public float at, rate; public bool dead; }

        /// <summary>Runs frames until <paramref name="until"/> returns true (checked after each frame) or
        /// maxFrames frames ran; returns whether until became true (true when until is null).</summary>
        public static bool Run(int maxFrames, Func<bool> until = null)
        {
            if (InFrame) throw new InvalidOperationException("EngineLoop.Run called from inside a frame");
            for (int i = 0; i < maxFrames; i++)
            {
                if (QuitRequested) break;
                Frame();
                if (until != null && until()) return true;
            }
            return until == null;
        }

        /// <summary>For tests: destroys every object (DontDestroyOnLoad ones too), clears PlayerPrefs,
        /// coroutines, invokes, Time, input and device stand-ins, the quit flag, the sceneLoaded
        /// subscribers, and sets the active scene name to "".</summary>
        public static void Reset()
        {
            InFrame = false;
            foreach (var go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
            objects.Clear(); behaviours.Clear(); routines.Clear(); invokes.Clear(); destroyQueue.Clear();
            pendingScene = null;
            PlayerPrefs.DeleteAll();
            Time.ResetAll();
            QuitRequested = false;
            SceneManagement.SceneManager.ResetAll();
            Input.ResetAll();
            Microphone.SampleSource = null; Microphone.ResetAll();
            Resources.ClearCache();
            EventSystems.EventSystem.current = null;
            Camera.mainField = null;
        }

        private static void Frame()
        {
            InFrame = true;
            try
            {
                // Game time here moves by the fixed FrameStep each frame, unlike Unity, where
                // deltaTime follows the real length of the frame.
                Time.Advance(FrameStep, (float)clock.Elapsed.TotalSeconds);
                // Start for components enabled since the last frame
                foreach (var mb in behaviours.ToArray())
                    if (mb.enabledCalled && !mb.started && Object.Alive(mb)) { mb.started = true; CallStart(mb); }
                if (Time.timeScale > 0f)
                {
                    // FixedUpdate is called exactly once per frame here, while Unity calls it zero
                    // or more times per frame depending on how much time has built up against the
                    // fixed timestep; both skip it when timeScale is 0.
                    foreach (var mb in behaviours.ToArray()) if (Runs(mb)) Call(mb, "FixedUpdate");
                    Physics2D.TriggerPass();
                }
                foreach (var mb in behaviours.ToArray()) if (Runs(mb)) Call(mb, "Update");
                RunInvokes();
                RunRoutines(false);
                foreach (Animator a in FindAll(typeof(Animator)).ToArray()) if (a.enabled) a.Update(Time.deltaTime);
                foreach (var mb in behaviours.ToArray()) if (Runs(mb)) Call(mb, "LateUpdate");
                // WaitForEndOfFrame coroutines resume here right after LateUpdate, as this loop
                // renders nothing, whereas in Unity they resume after cameras and GUI have
                // rendered.
                RunRoutines(true);
                RunDestroys();
                if (pendingScene != null) { string s = pendingScene; pendingScene = null; SceneManagement.SceneManager.DoLoad(s); }
            }
            finally { InFrame = false; }
            if (SleepMsPerFrame > 0) Thread.Sleep(SleepMsPerFrame);
        }

        private static bool Runs(MonoBehaviour mb) { return mb.started && mb.enabledCalled && Object.Alive(mb); }

        // ---- objects ----
        internal static IEnumerable<GameObject> LiveObjects() { return objects.ToArray(); }

        internal static IEnumerable<Object> FindAll(Type type)
        {
            foreach (var go in objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (var c in go.components.ToArray()) if (type.IsInstanceOfType(c) && Object.Alive(c)) yield return c;
            }
        }

        internal static void Register(GameObject root)
        {
            var list = new List<GameObject>();
            Subtree(root, list);
            foreach (var go in list)
            {
                go.isTemplate = false;
                if (go.registered) continue;
                go.registered = true;
                objects.Add(go);
                foreach (var c in go.components) if (c is MonoBehaviour mb) behaviours.Add(mb);
            }
            RefreshActive(root);
        }

        /// <summary>Keeps an object tree out of the scene as a prefab asset is (template), or brings it back; tests make prefabs with it.</summary>
        public static void MarkTemplate(GameObject root, bool template)
        {
            var list = new List<GameObject>(); Subtree(root, list);
            foreach (var go in list) go.isTemplate = template;
            if (!template) Register(root);
        }

        private static void Subtree(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (var ch in go.transform.children) Subtree(ch.gameObject, into);
        }

        internal static void ComponentAdded(Component c)
        {
            var go = c.gameObject;
            if (!go.registered || go.isTemplate || !(c is MonoBehaviour mb)) return;
            behaviours.Add(mb);
            Refresh(mb);
        }

        /// <summary>Brings Awake/OnEnable/OnDisable of every behaviour under go in line with its state.</summary>
        internal static void RefreshActive(GameObject go)
        {
            if (go == null || !go.registered || go.isTemplate) return;
            var list = new List<GameObject>(); Subtree(go, list);
            foreach (var g in list)
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour mb) Refresh(mb);
        }

        private static void Refresh(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            GameObject go = mb.gameObject;
            if (!go.activeInHierarchy)
            {
                if (mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable"); }
                StopRoutines(mb, c => true);
                return;
            }
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            bool on = !mb.destroyed && go.activeInHierarchy && mb.enabledField;
            if (on && !mb.enabledCalled) { mb.enabledCalled = true; Call(mb, "OnEnable"); }
            else if (!on && mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable"); }
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            lock (sync) destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, delay)));
        }

        private static void RunDestroys()
        {
            for (int pass = 0; pass < 100; pass++)
            {
                List<Object> due;
                lock (sync)
                {
                    due = destroyQueue.Where(kv => kv.Value <= Time.time + 1e-6f).Select(kv => kv.Key).ToList();
                    if (due.Count == 0) return;
                    destroyQueue.RemoveAll(kv => kv.Value <= Time.time + 1e-6f);
                }
                foreach (var o in due) if (Object.Alive(o)) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                var list = new List<GameObject>(); Subtree(go, list);
                var mbs = list.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => !m.destroyed).ToList();
                foreach (var mb in mbs) if (mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable"); }
                foreach (var mb in mbs) if (mb.awoken && !mb.destroyed) { mb.destroyed = true; Call(mb, "OnDestroy"); }
                foreach (var g in list)
                {
                    g.destroyed = true;
                    foreach (var c in g.components) { c.destroyed = true; if (c is MonoBehaviour m) StopRoutines(m, r => true); }
                    objects.Remove(g);
                }
                foreach (var mb in mbs) { behaviours.Remove(mb); CancelInvokes(mb, null); }
                go.transform.parentField?.children.Remove(go.transform);
                go.transform.parentField = null;
            }
            else if (obj is Component c)
            {
                if (c is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
                if (c is MonoBehaviour mb)
                {
                    if (mb.enabledCalled) { mb.enabledCalled = false; Call(mb, "OnDisable"); }
                    bool awoken = mb.awoken;
                    mb.destroyed = true;
                    if (awoken) Call(mb, "OnDestroy");
                    StopRoutines(mb, r => true); CancelInvokes(mb, null);
                    behaviours.Remove(mb);
                }
                c.destroyed = true;
                c.gameObject?.components.Remove(c);
            }
            else if (obj != null) obj.destroyed = true;
        }

        // ---- scenes ----
        internal static void RequestScene(string name)
        {
            // Outside a frame the scene loads at once here, while Unity's SceneManager.LoadScene
            // always completes in the next frame.
            if (InFrame) pendingScene = name; else SceneManagement.SceneManager.DoLoad(name);
        }

        internal static void DestroySceneObjects()
        {
            foreach (var go in objects.ToArray())
                if (Object.Alive(go) && go.transform.parent == null && !go.dontDestroy) DestroyNow(go);
        }

        internal static void QuitAll()
        {
            QuitRequested = true;
            foreach (var mb in behaviours.ToArray()) if (mb.awoken && Object.Alive(mb)) Call(mb, "OnApplicationQuit");
        }

        /// <summary>Sends OnApplicationFocus(bool) to the live components (tests can simulate focus changes).</summary>
        public static void SendApplicationFocus(bool focus) { foreach (var mb in behaviours.ToArray()) if (mb.awoken && Object.Alive(mb)) Call(mb, "OnApplicationFocus", focus); }
        /// <summary>Sends OnApplicationPause(bool) to the live components.</summary>
        public static void SendApplicationPause(bool pause) { foreach (var mb in behaviours.ToArray()) if (mb.awoken && Object.Alive(mb)) Call(mb, "OnApplicationPause", pause); }

        // ---- reflection calls ----
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>Most-derived instance method of that name (any access) with argc parameters (or, for argc 1, also 0).</summary>
        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            lock (methods)
            {
                if (methods.TryGetValue(key, out var m)) return m;
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length == argc).FirstOrDefault();
                    if (m == null && argc == 1)
                        m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                            .Where(x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length == 0).FirstOrDefault();
                    if (m != null) break;
                }
                methods[key] = m;
                return m;
            }
        }

        private static object Call(MonoBehaviour mb, string name, object arg = null, bool hasArg = false)
        {
            var m = FindMethod(mb.GetType(), name, hasArg ? 1 : 0);
            if (m == null) return null;
            return Invoke(mb, m, hasArg ? arg : null, hasArg);
        }
        private static object Call(MonoBehaviour mb, string name, bool arg) { return Call(mb, name, arg, true); }

        private static object Invoke(MonoBehaviour mb, MethodInfo m, object arg, bool hasArg)
        {
            try
            {
                object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
                return m.Invoke(mb, args);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, mb); }
            catch (ArgumentException e) { Debug.LogException(e, mb); }
            return null;
        }

        private static void CallStart(MonoBehaviour mb)
        {
            if (Call(mb, "Start") is IEnumerator e && Object.Alive(mb) && mb.gameObject.activeInHierarchy) StartRoutine(mb, e, "Start");
        }

        /// <summary>SendMessage / Invoke / iTween callbacks: calls the named method with 0 or 1 argument.</summary>
        internal static bool CallMessage(MonoBehaviour mb, string name, object value)
        {
            var m = FindMethod(mb.GetType(), name, value == null ? 0 : 1) ?? FindMethod(mb.GetType(), name, 1);
            if (m == null) return false;
            var r = Invoke(mb, m, value, true);
            if (r is IEnumerator e && mb.gameObject.activeInHierarchy) StartRoutine(mb, e, name);
            return true;
        }

        // ---- coroutines ----
        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e, string methodName)
        {
            var co = new Coroutine { owner = owner, root = e, methodName = methodName };
            co.stack.Push(e);
            routines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopRoutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in routines.ToArray()) if (ReferenceEquals(c.owner, owner) && which(c)) { c.stopped = true; c.done = true; }
            routines.RemoveAll(c => c.done);
        }

        private static void Step(Coroutine co)
        {
            co.lastFrame = Time.frameCount;
            co.wait = null;
            while (true)
            {
                if (co.stopped || co.stack.Count == 0) { co.done = true; return; }
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex, co.owner); co.done = true; return; }
                if (co.stopped) { co.done = true; return; }
                if (!moved) { co.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator inner) { co.stack.Push(inner); continue; }
                co.wait = y;
                if (y is WaitForSeconds ws) co.waitUntil = Time.time + ws.seconds;
                else if (y is WaitForSecondsRealtime wr) co.waitUntil = Time.realtimeSinceStartup + wr.waitTime;
                return;
            }
        }

        private static bool Ready(Coroutine co, bool endOfFrame)
        {
            object w = co.wait;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            bool nextFrame = co.lastFrame < Time.frameCount;
            switch (w)
            {
                case null: return nextFrame;
                case WaitForSeconds _: return nextFrame && Time.time >= co.waitUntil - 1e-5f;
                case WaitForSecondsRealtime _: return nextFrame && Time.realtimeSinceStartup >= co.waitUntil;
                case Coroutine c: return c.done;
                case WWW www: return www.isDone;
                case CustomYieldInstruction cy: return !cy.keepWaiting;
                case AsyncOperation op: return op.isDone;
                default: return nextFrame;
            }
        }

        private static void RunRoutines(bool endOfFrame)
        {
            foreach (var co in routines.ToArray())
            {
                if (co.done) continue;
                if (!Object.Alive(co.owner) || !co.owner.gameObject.activeInHierarchy) { co.stopped = co.done = true; continue; }
                bool ready;
                try { ready = Ready(co, endOfFrame); } catch (Exception ex) { Debug.LogException(ex); ready = true; }
                if (ready) Step(co);
            }
            routines.RemoveAll(c => c.done);
        }

        // ---- invoke ----
        internal static void AddInvoke(MonoBehaviour mb, string name, float delay, float rate)
        {
            invokes.Add(new InvokeEntry { owner = mb, name = name, at = Time.time + Math.Max(0f, delay), rate = rate });
        }
        internal static void CancelInvokes(MonoBehaviour mb, string name)
        {
            foreach (var i in invokes) if (ReferenceEquals(i.owner, mb) && (name == null || i.name == name)) i.dead = true;
            invokes.RemoveAll(i => i.dead);
        }
        internal static bool IsInvoking(MonoBehaviour mb, string name)
        {
            return invokes.Any(i => !i.dead && ReferenceEquals(i.owner, mb) && (name == null || i.name == name));
        }
        private static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (i.dead) continue;
                if (!Object.Alive(i.owner)) { i.dead = true; continue; }
                if (Time.time + 1e-5f < i.at) continue;
                if (i.rate > 0f) i.at += i.rate; else i.dead = true;
                if (!CallMessage(i.owner, i.name, null)) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.name + " couldn't be called.");
            }
            invokes.RemoveAll(i => i.dead);
        }
    }
}
