// Stand-in of Unity's SceneManager and Scene (not Unity's code). Scenes are not written: loading a
// scene destroys every object not marked DontDestroyOnLoad, records the name and raises
// sceneLoaded, whose handlers build the scene's objects. Inside a frame the load happens at the end
// of the frame (as in Unity, the caller's code goes on with the old scene); outside a frame, at once.
using System;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool isLoaded { get { return name != null; } }
        public bool IsValid() { return !string.IsNullOrEmpty(name); }
        public string path { get { return "Assets/Scenes/" + name + ".unity"; } }
        public GameObject[] GetRootGameObjects()
        {
            var l = new System.Collections.Generic.List<GameObject>();
            foreach (var g in EngineLoop.LiveObjects()) if (g.transform.parent == null && !g.dontDestroy) l.Add(g);
            return l.ToArray();
        }
        public override string ToString() { return name; }
    }

    public static class SceneManager
    {
        private static string active = "";
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;
        public static int sceneCount { get { return 1; } }
        public static int sceneCountInBuildSettings { get { return 1; } }

        public static Scene GetActiveScene() { return new Scene { name = active }; }
        public static Scene GetSceneByName(string name) { return name == active ? GetActiveScene() : default(Scene); }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (string.IsNullOrEmpty(sceneName)) throw new ArgumentException("scene name is empty");
            EngineLoop.RequestScene(sceneName);
        }
        public static void LoadScene(int sceneBuildIndex) { LoadScene("scene" + sceneBuildIndex); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { LoadScene(sceneName); return new AsyncOperation(); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { LoadScene(sceneName, mode); return new AsyncOperation(); }

        internal static void DoLoad(string name)
        {
            Scene old = GetActiveScene();
            EngineLoop.DestroySceneObjects();
            sceneUnloaded?.Invoke(old);
            active = name;
            Time.levelLoadTime = Time.time;
            Scene s = GetActiveScene();
            activeSceneChanged?.Invoke(old, s);
            var h = sceneLoaded;
            if (h != null)
                foreach (UnityAction<Scene, LoadSceneMode> d in h.GetInvocationList())
                {
                    try { d(s, LoadSceneMode.Single); }
                    catch (Exception e) { Debug.LogException(e); }
                }
        }

        internal static void ResetAll() { active = ""; sceneLoaded = null; sceneUnloaded = null; activeSceneChanged = null; }
    }
}
