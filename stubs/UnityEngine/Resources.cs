// Stand-in of Unity's Resources (not Unity's code): loads from EngineLoop.ResourcesPath.
//
// What a path gives (path without extension, '/' separated, matched case-insensitively):
//   <path>.prefab                                   -> GameObject prefab (format below)
//   <path>.txt/.xml/.json/.bytes/.csv/.html/.yaml   -> TextAsset (text, bytes)
//   asked type Sprite/Texture2D/AudioClip/Material/... (anything that is not a GameObject, a
//   component or a TextAsset)                       -> a blank object of that type named after
//                                                      the path, even with no file
//   no type given and no file                       -> null
// Loads are cached: the same path gives the same object until EngineLoop.Reset.
//
// Prefab format (text, UTF-8). One line per GameObject; indentation (spaces, 2 per level or any
// consistent deeper indent) makes a line a child of the nearest less-indented line above it:
//
//   # comment (also blank lines are skipped)
//   Alert: Alert, UnityEngine.UI.Image
//     Text: UnityEngine.UI.Text
//     Yes: UnityEngine.UI.Button
//     Hidden [inactive]: UnityEngine.UI.Image
//   Fish [at 100 50]: Fish, Animator(die: DieAnimEnd 0.5)
//
//   "Name: Comp, Comp" - the object name, then its components (may be empty: "Name:" or "Name").
//   A component is a type name, full ("UnityEngine.UI.Text", "com.x.Foo") or short ("Text",
//   "Foo"), resolved over every loaded assembly. "[inactive]" after the name makes the object
//   start inactive; "[at x y]" before it gives its local position. Every object has a
//   RectTransform (so no Transform entry is needed). An Animator may name its triggers' clips:
//   "(trigger: event length; ...)", the animation event at the clip's end and its length in seconds.
//
// The prefab GameObject that Load returns is a template: outside the scene and the frame loop
// (no Awake/Update, activeInHierarchy false, not found by GameObject.Find). Tests may set fields on
// its components; Instantiate copies them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Resources
    {
        private static readonly string[] textExts = { ".txt", ".xml", ".json", ".bytes", ".csv", ".html", ".htm", ".yaml" };
        private static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        private static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();
        internal static void ClearCache() { lock (cache) cache.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance ?? typeof(Object);
            string key = path + "|" + type.FullName;
            lock (cache)
                if (cache.TryGetValue(key, out var hit) && Object.Alive(hit)) return hit;
            Object result = LoadUncached(path, type);
            if (result != null) lock (cache) cache[key] = result;
            return result;
        }

        private static Object LoadUncached(string path, Type type)
        {
            string prefab = FindFile(path, new[] { ".prefab" });
            bool wantsPrefab = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            if (wantsPrefab && prefab != null)
            {
                GameObject go = LoadPrefab(path, prefab);
                if (type == typeof(Object) || type == typeof(GameObject)) return go;
                return go.GetComponent(type);
            }
            if (type == typeof(Object) || type == typeof(TextAsset))
            {
                string text = FindFile(path, textExts);
                if (text != null) return new TextAsset(File.ReadAllBytes(text)) { name = Path.GetFileName(path) };
                return null;
            }
            if (wantsPrefab) return null;
            return Blank(type, path);
        }

        private static Object Blank(Type type, string path)
        {
            string n = Path.GetFileName(path);
            Object o;
            if (type == typeof(Sprite) || type.IsAssignableFrom(typeof(Sprite)) && type != typeof(Object)) o = Sprite.Create(new Texture2D(4, 4) { name = n }, new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
            else if (type == typeof(Texture) || type == typeof(Texture2D)) o = new Texture2D(4, 4);
            else if (type == typeof(AudioClip)) o = AudioClip.Create(n, 4410, 1, 44100, false);
            else if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
            else o = (Object)Activator.CreateInstance(type);
            o.name = n;
            return o;
        }

        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).OfType<T>().ToArray(); }
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string dir = FindDir(path);
            if (dir == null) { var one = Load(path, systemTypeInstance); return one == null ? new Object[0] : new[] { one }; }
            var names = Directory.GetFiles(dir).Select(f => Path.GetFileNameWithoutExtension(f)).Distinct().OrderBy(x => x, StringComparer.Ordinal);
            return names.Select(nm => Load((path.TrimEnd('/') + "/" + nm).TrimStart('/'), systemTypeInstance)).Where(o => o != null).ToArray();
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
        public static void UnloadAsset(Object assetToUnload) { }

        // ---- files ----
        private static string FindFile(string path, string[] exts)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string root = EngineLoop.ResourcesPath;
            string rel = path.Replace('\\', '/').Trim('/');
            foreach (var ext in exts)
            {
                string p = Path.Combine(root, rel + ext);
                if (File.Exists(p)) return p;
            }
            // case-insensitive fallback
            string dirPart = Path.GetDirectoryName(rel.Replace('/', Path.DirectorySeparatorChar)) ?? "";
            string dir = dirPart.Length == 0 ? (Directory.Exists(root) ? root : null) : FindDir(dirPart);
            if (dir == null) return null;
            string file = Path.GetFileName(rel);
            foreach (var ext in exts)
                foreach (var f in Directory.GetFiles(dir))
                    if (string.Equals(Path.GetFileName(f), file + ext, StringComparison.OrdinalIgnoreCase)) return f;
            return null;
        }

        private static string FindDir(string rel)
        {
            string cur = EngineLoop.ResourcesPath;
            if (!Directory.Exists(cur)) return null;
            foreach (var part in rel.Replace('\\', '/').Split(new[] { '/', Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries))
            {
                string next = Directory.GetDirectories(cur).FirstOrDefault(d => string.Equals(Path.GetFileName(d), part, StringComparison.OrdinalIgnoreCase));
                if (next == null) return null;
                cur = next;
            }
            return cur;
        }

        // ---- prefabs ----
        private static GameObject LoadPrefab(string path, string file)
        {
            GameObject root = null;
            var stack = new List<KeyValuePair<int, GameObject>>();
            int lineNo = 0;
            foreach (var raw in File.ReadAllLines(file))
            {
                lineNo++;
                string line = raw.TrimEnd();
                string trimmed = line.TrimStart();
                if (trimmed.Length == 0 || trimmed.StartsWith("#")) continue;
                int indent = line.Length - trimmed.Length;
                int colon = trimmed.IndexOf(':');
                string name = (colon < 0 ? trimmed : trimmed.Substring(0, colon)).Trim();
                string comps = colon < 0 ? "" : trimmed.Substring(colon + 1);
                bool inactive = false;
                if (name.EndsWith("[inactive]")) { inactive = true; name = name.Substring(0, name.Length - "[inactive]".Length).Trim(); }
                int at = name.IndexOf("[at ");
                string[] pos = at < 0 ? null : name.Substring(at + 4).TrimEnd(']').Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (at >= 0) name = name.Substring(0, at).Trim();
                var go = new GameObject(name, false) { isTemplate = true };
                go.activeSelfField = !inactive;
                if (pos != null) go.transform.localPosition = new Vector3(Number(pos[0]), Number(pos[1]), 0);
                while (stack.Count > 0 && stack[stack.Count - 1].Key >= indent) stack.RemoveAt(stack.Count - 1);
                if (stack.Count == 0)
                {
                    if (root != null) throw new FormatException(file + ":" + lineNo + ": a prefab has one root object");
                    root = go;
                }
                else go.transform.SetParentRaw(stack[stack.Count - 1].Value.transform, false);
                stack.Add(new KeyValuePair<int, GameObject>(indent, go));
                foreach (var entry in comps.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0))
                {
                    int paren = entry.IndexOf('(');
                    string c = paren < 0 ? entry : entry.Substring(0, paren).Trim();
                    Type t = ResolveType(c);
                    if (t == null) { Debug.LogError("Prefab " + path + ": unknown component type '" + c + "' (" + file + ":" + lineNo + ")"); continue; }
                    if (typeof(Transform).IsAssignableFrom(t)) continue;
                    Component added = go.AddComponent(t);
                    if (paren > 0 && added is Animator animator)
                        foreach (var clip in entry.Substring(paren + 1).TrimEnd(')').Split(';'))
                        {
                            string[] p = clip.Split(new[] { ':', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            animator.Clips[p[0]] = (p[1], Number(p[2]));
                        }
                }
            }
            if (root == null) root = new GameObject(Path.GetFileName(path), false) { isTemplate = true };
            root.name = Path.GetFileName(path);
            return root;
        }

        private static float Number(string s) { return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture); }

        /// <summary>Finds a Component type by full or short name over every loaded assembly.</summary>
        public static Type ResolveType(string name)
        {
            lock (typeCache)
            {
                if (typeCache.TryGetValue(name, out var t)) return t;
                Type found = null;
                var asms = AppDomain.CurrentDomain.GetAssemblies();
                foreach (var a in asms) { var x = a.GetType(name, false); if (x != null && typeof(Component).IsAssignableFrom(x)) { found = x; break; } }
                if (found == null)
                {
                    var cands = new List<Type>();
                    foreach (var a in asms)
                    {
                        Type[] types;
                        try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
                        foreach (var x in types) if (x.Name == name && typeof(Component).IsAssignableFrom(x)) cands.Add(x);
                    }
                    found = cands.OrderBy(x => x.Namespace == null ? 0 : 1).FirstOrDefault();
                }
                if (found != null) typeCache[name] = found;
                return found;
            }
        }
    }
}
