/*
 * Plays sprites as a frame animation on an Image it adds at Start, choosing the frame from elapsed
 * time at frameRate.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.uicomp
{
	public class UIFramePlayer : MonoBehaviour
	{
		[SerializeField]
		private Sprite[] sprites;

		[SerializeField]
		private int frameRate = 12;

		[SerializeField]
		private int loop = 1;

		[SerializeField]
		private bool autoPlay = true;

		[SerializeField]
		private bool completeDestory = true;

		private int frameIndex;
		private bool playing = false;
		private float time;

		private Image frame;

		void Start ()
		{
			frame = this.gameObject.AddComponent<Image> ();
			frame.enabled = false;
			if (autoPlay) {
				play ();
			}
		}

		void Update ()
		{
			if (playing) {
				time += Time.smoothDeltaTime;
				// At 12 fps, 0.25 s elapsed gives frame 3. Frames wrap with modulo while fewer
				// than loop passes have run, and a loop of -1 repeats forever.
				frameIndex = (int)(time / (1f / frameRate));
				// With completeDestory set, the object is destroyed after the first pass whatever
				// loop says.
				if (completeDestory && frameIndex >= sprites.Length) {
					Destroy (this.gameObject);
					return;
				}
				if (loop == -1 || frameIndex / sprites.Length < loop) {
					int index = frameIndex % sprites.Length;
					frame.sprite = sprites [ index ];
					frame.enabled = true;

				}
			}
		}

		public void play ()
		{
			playing = true;
			time = 0;
		}

		void OnDestroy ()
		{
			playing = false;
		}

	}
}
