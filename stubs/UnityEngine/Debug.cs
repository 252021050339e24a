// Stand-in of Unity's Debug and LogType (not Unity's code): writes to the console and raises
// Application.logMessageReceived (on the calling thread) for every message.
using System;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        /// <summary>Set false to keep the console quiet (logMessageReceived still fires).</summary>
        public static bool WriteToConsole = true;
        private static readonly object consoleLock = new object();
        /// <summary>
        /// Always true here. In Unity it depends on whether the build is a development build.
        /// </summary>
        public static bool isDebugBuild { get { return true; } }

        public static void Log(object message) { Emit(LogType.Log, Str(message), null); }
        /// <summary>
        /// The context object is ignored by every overload that takes one.
        /// </summary>
        public static void Log(object message, Object context) { Log(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { Emit(LogType.Warning, Str(message), null); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void LogError(object message) { Emit(LogType.Error, Str(message), null); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogException(Exception exception) { LogException(exception, null); }
        public static void LogException(Exception exception, Object context)
        {
            Emit(LogType.Exception, exception == null ? "null" : exception.GetType().FullName + ": " + exception.Message, exception?.StackTrace ?? "");
        }
        public static void LogAssertion(object message) { Emit(LogType.Assert, Str(message), null); }
        public static void Assert(bool condition) { if (!condition) Emit(LogType.Assert, "Assertion failed", null); }
        public static void Assert(bool condition, object message) { if (!condition) Emit(LogType.Assert, Str(message), null); }
        /// <summary>
        /// These drawing and Break calls do nothing. Unity draws lines in the scene view and pauses
        /// the editor on Break.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void Break() { }

        private static string Str(object o) { return o == null ? "Null" : o.ToString(); }

        private static void Emit(LogType type, string condition, string stack)
        {
            if (stack == null) stack = type == LogType.Log ? "" : Environment.StackTrace;
            if (WriteToConsole)
                lock (consoleLock)
                {
                    var w = type == LogType.Log ? Console.Out : Console.Error;
                    w.WriteLine(type == LogType.Log ? condition : "[" + type + "] " + condition + (type == LogType.Exception ? "\n" + stack : ""));
                }
            Application.RaiseLog(condition, stack, type);
        }
    }
}
