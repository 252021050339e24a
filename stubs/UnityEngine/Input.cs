// Stand-in of Unity's Input, Touch, KeyCode, LocationService and LocationInfo (not Unity's code).
// No device here: tests drive the state through the settable members (SetMouseButton, PressKey,
// touches, location.SetFix).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Home = 278,
        F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, Menu = 319,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325,
    }

    public enum LocationServiceStatus { Stopped = 0, Initializing = 1, Running = 2, Failed = 3 }

    public struct LocationInfo
    {
        public float latitude { get; set; }
        public float longitude { get; set; }
        public float altitude { get; set; }
        public float horizontalAccuracy { get; set; }
        public float verticalAccuracy { get; set; }
        public double timestamp { get; set; }
    }

    /// <summary>No GPS fix unless a test sets one with SetFix; without a fix Start goes to Initializing
    /// and then Failed after FailAfterSeconds of game time (checked on each status read).</summary>
    public class LocationService
    {
        public bool isEnabledByUser { get; set; } = true;
        public float FailAfterSeconds = 20f;
        private LocationServiceStatus _status = LocationServiceStatus.Stopped;
        private LocationInfo? fix;
        private float startedAt;
        public LocationServiceStatus status
        {
            get
            {
                if (_status == LocationServiceStatus.Initializing)
                {
                    if (fix.HasValue) _status = LocationServiceStatus.Running;
                    else if (Time.time - startedAt >= FailAfterSeconds) _status = LocationServiceStatus.Failed;
                }
                return _status;
            }
        }
        public LocationInfo lastData { get { return fix ?? default(LocationInfo); } }
        public void Start() { Start(10f, 10f); }
        public void Start(float desiredAccuracyInMeters) { Start(desiredAccuracyInMeters, 10f); }
        /// <summary>
        /// Both arguments are ignored. Unity uses them as the desired accuracy and as the distance
        /// the device must move before the location updates.
        /// </summary>
        public void Start(float desiredAccuracyInMeters, float updateDistanceInMeters)
        {
            if (!isEnabledByUser) { _status = LocationServiceStatus.Failed; return; }
            startedAt = Time.time;
            _status = fix.HasValue ? LocationServiceStatus.Running : LocationServiceStatus.Initializing;
        }
        public void Stop() { _status = LocationServiceStatus.Stopped; }

        /// <summary>Test hook: gives the service a fix (a running service reports Running from now on).</summary>
        public void SetFix(float latitude, float longitude, float altitude = 0f)
        {
            fix = new LocationInfo { latitude = latitude, longitude = longitude, altitude = altitude, horizontalAccuracy = 10f, verticalAccuracy = 10f, timestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0 };
        }
        /// <summary>Test hook: removes the fix; the next Start fails after FailAfterSeconds.</summary>
        public void ClearFix() { fix = null; }
        /// <summary>Test hook: forces a status.</summary>
        public void SetStatus(LocationServiceStatus s) { _status = s; }
    }

    public static class Input
    {
        /// <summary>Settable by tests.</summary>
        public static Vector3 mousePosition { get; set; }
        public static LocationService location { get; private set; } = new LocationService();
        /// <summary>
        /// Fixed at false, whereas Unity reports whether the device has a touch screen. touchCount
        /// still counts whatever tests put in touches.
        /// </summary>
        public static bool touchSupported { get { return false; } }
        public static bool multiTouchEnabled { get; set; }
        public static bool anyKey { get { return held.Count > 0; } }
        public static bool anyKeyDown { get { return down.Count > 0; } }
        /// <summary>Touches reported by touchCount/GetTouch (tests fill it).</summary>
        public static readonly List<Touch> touches = new List<Touch>();
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        // keys and mouse buttons: "down"/"up" sets hold for one frame
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        private static int downFrame = -1, upFrame = -1;
        private static void Expire()
        {
            if (downFrame != Time.frameCount && downFrame != Time.frameCount - 1) { down.Clear(); }
            if (upFrame != Time.frameCount && upFrame != Time.frameCount - 1) { up.Clear(); }
        }
        /// <summary>Test hook: the key counts as pressed (GetKeyDown true) during the next frame; held until ReleaseKey.</summary>
        public static void PressKey(KeyCode key) { held.Add(key); down.Add(key); downFrame = Time.frameCount + 1; }
        public static void ReleaseKey(KeyCode key) { held.Remove(key); up.Add(key); upFrame = Time.frameCount + 1; }
        public static void SetMouseButton(int button, bool pressed) { if (pressed) PressKey(KeyCode.Mouse0 + button); else ReleaseKey(KeyCode.Mouse0 + button); }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { Expire(); return down.Contains(key) && downFrame == Time.frameCount; }
        public static bool GetKeyUp(KeyCode key) { Expire(); return up.Contains(key) && upFrame == Time.frameCount; }
        /// <summary>
        /// String key names always give false here, and GetAxis and GetButtonDown give 0 and false.
        /// Unity reads the named key, axis or button.
        /// </summary>
        public static bool GetKey(string key) { return false; }
        public static bool GetKeyDown(string key) { return false; }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
        public static float GetAxis(string axisName) { return 0f; }
        public static bool GetButtonDown(string buttonName) { return false; }

        internal static void ResetAll()
        {
            held.Clear(); down.Clear(); up.Clear(); touches.Clear(); mousePosition = Vector3.zero;
            location = new LocationService();
        }
    }
}
