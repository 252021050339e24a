using System.Collections.Generic;
using MoPhoGames.USpeak.Codec;
using MoPhoGames.USpeak.Interface;
using UnityEngine;

namespace MoPhoGames.USpeak.Core {
	/// <summary>
	/// Records the microphone while the talk controller on its object says so, hands the encoded
	/// clip to the ISpeechDataHandler there, and plays the clips it receives.
	/// </summary>
	public class USpeaker : MonoBehaviour {
		private const int MAX_SECONDS = 30;

		public BandMode bandMode = BandMode.Narrow;

		private ICodec codec = new MuLawCodec();
		private AudioClip recClip;
		private int readPos;
		private List<short> recorded = new List<short>();

		public static USpeaker Get(Object obj) {
			if (obj is GameObject) { return ((GameObject)obj).GetComponent<USpeaker>(); }
			if (obj is Component) { return ((Component)obj).GetComponent<USpeaker>(); }
			return null;
		}

		private int frequency {
			get { return bandMode == BandMode.Wide ? 16000 : 8000; }
		}

		public bool isRecodeing() {
			return recClip != null;
		}

		public void InitializeSettings(int data) {
			bandMode = (BandMode)data;
		}

		public void ReceiveAudio(byte[] data) {
			short[] pcm = codec.Decode(data, bandMode);
			float[] samples = new float[pcm.Length];
			for (int i = 0; i < pcm.Length; i++) { samples[i] = pcm[i] / 32768f; }
			AudioClip clip = AudioClip.Create("voice", Mathf.Max(1, samples.Length), 1, frequency, false);
			clip.SetData(samples, 0);
			AudioSource source = GetComponent<AudioSource>();
			if (source == null) { source = gameObject.AddComponent<AudioSource>(); }
			USpeakAudioManager.Add(source);
			source.clip = clip;
			source.Play();
		}

		private void Update() {
			IUSpeakTalkController talk = GetComponent<IUSpeakTalkController>();
			bool send = talk != null && talk.ShouldSend();
			if (send && recClip == null) {
				recorded.Clear();
				readPos = 0;
				recClip = Microphone.Start(null, false, MAX_SECONDS, frequency);
			}
			if (recClip == null) { return; }
			readMicrophone();
			if (!send) {
				Microphone.End(null);
				recClip = null;
				ISpeechDataHandler handler = GetComponent<ISpeechDataHandler>();
				if (handler != null && recorded.Count > 0) {
					handler.USpeakOnSerializeAudio(codec.Encode(recorded.ToArray(), bandMode), talk.getTimeLength());
				}
			}
		}

		private void readMicrophone() {
			int pos = Microphone.GetPosition(null);
			if (pos <= readPos) { return; }
			float[] buf = new float[pos - readPos];
			recClip.GetData(buf, readPos);
			readPos = pos;
			foreach (float f in buf) { recorded.Add((short)(Mathf.Clamp(f, -1f, 1f) * 32767f)); }
		}
	}
}
