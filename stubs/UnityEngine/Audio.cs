// Stand-in of Unity's AudioSource, AudioListener and Microphone (not Unity's code). Nothing is
// heard: a source tracks clip, play state and settings, and "plays" for the clip's length in game
// time. The microphone has no input unless a test sets Microphone.SampleSource.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, spatialBlend, panStereo;
        public bool loop, mute, playOnAwake = true;
        public float time;
        public int priority = 128;
        [NoCopy] private bool playing, paused;
        [NoCopy] private float startedAt;
        /// <summary>Clips passed to PlayOneShot/PlayClipAtPoint (for tests).</summary>
        public static readonly List<AudioClip> OneShots = new List<AudioClip>();

        public bool isPlaying
        {
            get
            {
                if (!playing || paused) return false;
                if (!loop && clip != null && clip.length > 0 && Time.time - startedAt >= clip.length / Math.Max(pitch, 0.01f)) playing = false;
                return playing;
            }
        }
        public void Play() { playing = true; paused = false; startedAt = Time.time; }
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { Play(); }
        public void Stop() { playing = false; paused = false; }
        public void Pause() { if (playing) paused = true; }
        public void UnPause() { paused = false; }
        public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1f); }
        public void PlayOneShot(AudioClip c, float volumeScale) { lock (OneShots) OneShots.Add(c); }
        public static void PlayClipAtPoint(AudioClip c, Vector3 position) { PlayClipAtPoint(c, position, 1f); }
        public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume) { lock (OneShots) OneShots.Add(c); }
    }

    public sealed class AudioListener : Behaviour
    {
        public static bool pause { get; set; }
        public static float volume { get; set; } = 1f;
    }

    public sealed class Microphone
    {
        /// <summary>Test hook: when set, a recording clip is filled from it — called with the number of
        /// samples wanted, it returns that many (or fewer) samples in [-1, 1]. Null: no input (silence,
        /// and devices is empty unless Devices is set).</summary>
        public static Func<int, float[]> SampleSource;
        /// <summary>Test hook: the device names reported (default: one device when SampleSource is set).</summary>
        public static string[] Devices;
        public static string[] devices { get { return Devices ?? (SampleSource != null ? new[] { "stand-in microphone" } : new string[0]); } }

        private class Rec { public AudioClip clip; public bool loop; public int pos; public float lastTime; }
        private static readonly Dictionary<string, Rec> recs = new Dictionary<string, Rec>();
        private static string Key(string d) { return d ?? ""; }

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            var clip = AudioClip.Create("Microphone", Math.Max(1, lengthSec * frequency), 1, frequency, false);
            lock (recs) recs[Key(deviceName)] = new Rec { clip = clip, loop = loop, lastTime = Time.time };
            return clip;
        }
        public static void End(string deviceName) { lock (recs) recs.Remove(Key(deviceName)); }
        public static bool IsRecording(string deviceName) { lock (recs) return recs.ContainsKey(Key(deviceName)); }
        /// <summary>The write position advances with game time; samples come from SampleSource.</summary>
        public static int GetPosition(string deviceName)
        {
            lock (recs)
            {
                if (!recs.TryGetValue(Key(deviceName), out var r)) return 0;
                int n = (int)((Time.time - r.lastTime) * r.clip.frequency);
                if (n > 0)
                {
                    r.lastTime += (float)n / r.clip.frequency;
                    if (SampleSource != null)
                    {
                        var s = SampleSource(n) ?? new float[0];
                        if (s.Length > 0) r.clip.SetData(s, r.pos);
                    }
                    r.pos += n;
                    if (r.pos >= r.clip.samples) { if (r.loop) r.pos %= r.clip.samples; else { r.pos = r.clip.samples; } }
                }
                return r.pos;
            }
        }
        public static void GetDeviceCaps(string deviceName, out int minFreq, out int maxFreq) { minFreq = 0; maxFreq = 0; }
        internal static void ResetAll() { lock (recs) recs.Clear(); Devices = null; }
    }
}
