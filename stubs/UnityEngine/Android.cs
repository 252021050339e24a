// Stand-in of Unity's AndroidJavaObject / AndroidJavaClass (not Unity's code): no Android here;
// every call is logged (Debug.Log "[AndroidJava] ...") and recorded in Calls with its answer: a Java object
// stand-in (named by the call) where the caller asks for an AndroidJavaObject, else the default (false, 0, null).
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : System.IDisposable
    {
        /// <summary>Every call made on any Java object, in order (for tests).</summary>
        public static readonly List<string> Calls = new List<string>();
        private readonly Dictionary<string, object> fields = new Dictionary<string, object>();
        public string ClassName { get; private set; }
        public AndroidJavaObject(string className, params object[] args) : this(className) { Record("new " + className, args); }
        private AndroidJavaObject(string className) { ClassName = className; }
        public override string ToString() { return ClassName; }
        private static T Answer<T>(string what, object[] args)
        {
            T answer = typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(what) : default(T);
            Record(what, args, " -> " + answer);
            return answer;
        }
        protected static void Record(string what, object[] args, string answer = "")
        {
            string line = what + "(" + string.Join(", ", args ?? new object[0]) + ")" + answer;
            lock (Calls) Calls.Add(line);
            Debug.Log("[AndroidJava] " + line);
        }
        public void Call(string methodName, params object[] args) { Record(ClassName + "." + methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return Answer<T>(ClassName + "." + methodName, args); }
        public void CallStatic(string methodName, params object[] args) { Record(ClassName + "." + methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>(ClassName + "." + methodName, args); }
        /// <summary>
        /// Get returns only a value stored by Set on this same object, and the default otherwise;
        /// Unity's Get reads the live Java field.
        /// </summary>
        public T Get<T>(string fieldName) { return fields.TryGetValue(fieldName, out var v) && v is T t ? t : default(T); }
        public void Set<T>(string fieldName, T val) { fields[fieldName] = val; Record(ClassName + "." + fieldName + " =", new object[] { val }); }
        public T GetStatic<T>(string fieldName) { return Answer<T>(ClassName + "." + fieldName, null); }
        public void SetStatic<T>(string fieldName, T val) { Record(ClassName + "." + fieldName + " =", new object[] { val }); }
        /// <summary>
        /// Dispose does nothing here, whereas Unity's releases the Java object reference it holds.
        /// </summary>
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
