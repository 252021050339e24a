// Stand-in of Unity's Application, Screen, SleepTimeout, Handheld, ScreenCapture, SystemInfo,
// RuntimePlatform and NetworkReachability (not Unity's code). Platform is the Linux player; paths
// point into a temp folder; Quit sets EngineLoop.QuitRequested and sends OnApplicationQuit.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8,
        Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17,
    }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        /// <summary>Raised for every Debug message and logged exception, on the thread that logged it.</summary>
        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        internal static void RaiseLog(string condition, string stack, LogType type)
        {
            try { logMessageReceived?.Invoke(condition, stack, type); logMessageReceivedThreaded?.Invoke(condition, stack, type); }
            catch (Exception e) { Console.Error.WriteLine("log handler failed: " + e); }
        }

        /// <summary>Settable by tests; defaults to the Linux player (not Android or iPhone).</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static bool isEditor { get { return platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.LinuxEditor; } }
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        /// <summary>
        /// This is always true here; in Unity it is false in the editor outside play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// This is always true here; Unity reports whether the player window has focus.
        /// </summary>
        public static bool isFocused { get { return true; } }
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static string version { get; set; } = "1.0";
        public static string unityVersion { get { return "stand-in"; } }
        public static string productName { get; set; } = "game";
        public static string companyName { get; set; } = "company";
        public static string identifier { get; set; } = "com.company.game";
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.ChineseSimplified;

        private static string root;
        private static string Dir(string sub)
        {
            // Every path sits under a temp folder named for the process id, so each run gets
            // fresh, empty folders; Unity's paths stay the same across runs of the same app.
            if (root == null) root = Path.Combine(Path.GetTempPath(), "unity-standin-" + Environment.ProcessId);
            string d = Path.Combine(root, sub);
            Directory.CreateDirectory(d);
            return d;
        }
        public static string dataPath { get { return Dir("data"); } }
        public static string persistentDataPath { get { return Dir("persistent"); } }
        public static string temporaryCachePath { get { return Dir("cache"); } }
        public static string streamingAssetsPath { get { return Dir("streaming"); } }

        [Obsolete("Use SceneManager.GetActiveScene().name")]
        public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene().name; } }
        [Obsolete("Use SceneManager.LoadScene")]
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }

        public static void Quit() { EngineLoop.QuitAll(); }
        /// <summary>
        /// exitCode is ignored here; Unity passes it on as the process exit code on platforms that
        /// support that.
        /// </summary>
        public static void Quit(int exitCode) { Quit(); }

        /// <summary>The URLs passed to OpenURL, in order (for tests).</summary>
        public static readonly List<string> OpenedUrls = new List<string>();
        public static void OpenURL(string url) { lock (OpenedUrls) OpenedUrls.Add(url); Debug.Log("Application.OpenURL: " + url); }

        /// <summary>Writes a small PNG to the path (relative paths go under persistentDataPath).</summary>
        public static void CaptureScreenshot(string filename) { ScreenCapture.CaptureScreenshot(filename); }
        /// <summary>
        /// superSize is ignored, so the file is always Screen.width by Screen.height; Unity
        /// multiplies the capture resolution by it.
        /// </summary>
        public static void CaptureScreenshot(string filename, int superSize) { ScreenCapture.CaptureScreenshot(filename); }
    }

    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename)
        {
            string path = Path.IsPathRooted(filename) ? filename : Path.Combine(Application.persistentDataPath, filename);
            try { File.WriteAllBytes(path, new Texture2D(Screen.width, Screen.height).EncodeToPNG()); }
            catch (Exception e) { Debug.LogWarning("CaptureScreenshot failed: " + e.Message); }
        }
        public static void CaptureScreenshot(string filename, int superSize) { CaptureScreenshot(filename); }
    }

    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        /// <summary>
        /// This is fixed at 96; Unity reports the device's DPI and gives 0 when it is unknown.
        /// </summary>
        public static float dpi { get { return 96f; } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static bool fullScreen { get; set; }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; fullScreen = fullscreen; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Handheld
    {
        /// <summary>How many times Vibrate was called (for tests).</summary>
        public static int VibrateCount;
        public static void Vibrate() { VibrateCount++; }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Every run and machine gets the same value here; Unity gives a value unique to the
        /// device.
        /// </summary>
        public static string deviceUniqueIdentifier { get { return "standin-device"; } }
        public static string deviceModel { get { return "stand-in"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static float batteryLevel { get; set; } = 1f;
    }
}
