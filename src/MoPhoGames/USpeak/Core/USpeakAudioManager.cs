using System.Collections.Generic;
using UnityEngine;

namespace MoPhoGames.USpeak.Core {
	/// <summary>
	/// Keeps the sources that play received voice, so recording can silence them all.
	/// </summary>
	public static class USpeakAudioManager {
		private static List<AudioSource> sources = new List<AudioSource>();

		public static void Add(AudioSource source) {
			if (!sources.Contains(source)) { sources.Add(source); }
		}

		public static void StopAll() {
			sources.RemoveAll(s => s == null);
			foreach (AudioSource s in sources) { s.Stop(); }
		}
	}
}
