// Stand-in of Unity's AndroidJavaObject / AndroidJavaClass (not Unity's code): no Android here;
// every call is logged (Debug.Log "[AndroidJava] ...") and recorded in Calls, and returns the default.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : System.IDisposable
    {
        /// <summary>Every call made on any Java object, in order (for tests).</summary>
        public static readonly List<string> Calls = new List<string>();
        private readonly Dictionary<string, object> fields = new Dictionary<string, object>();
        public string ClassName { get; private set; }
        public AndroidJavaObject(string className, params object[] args) { ClassName = className; Record("new " + className, args); }
        protected static void Record(string what, object[] args)
        {
            string line = what + "(" + string.Join(", ", args ?? new object[0]) + ")";
            lock (Calls) Calls.Add(line);
            Debug.Log("[AndroidJava] " + line);
        }
        public void Call(string methodName, params object[] args) { Record(ClassName + "." + methodName, args); }
        public T Call<T>(string methodName, params object[] args) { Record(ClassName + "." + methodName, args); return default(T); }
        public void CallStatic(string methodName, params object[] args) { Record(ClassName + "." + methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { Record(ClassName + "." + methodName, args); return default(T); }
        public T Get<T>(string fieldName) { return fields.TryGetValue(fieldName, out var v) && v is T t ? t : default(T); }
        public void Set<T>(string fieldName, T val) { fields[fieldName] = val; Record(ClassName + "." + fieldName + " =", new object[] { val }); }
        public T GetStatic<T>(string fieldName) { Record(ClassName + "." + fieldName, null); return default(T); }
        public void SetStatic<T>(string fieldName, T val) { Record(ClassName + "." + fieldName + " =", new object[] { val }); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public class AndroidJavaProxy
    {
        public readonly string javaInterfaceName;
        public AndroidJavaProxy(string javaInterface) { javaInterfaceName = javaInterface; }
    }

    public class AndroidJavaException : System.Exception { public AndroidJavaException(string m) : base(m) { } }
}
