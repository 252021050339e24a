/*
 * Plays a sprite sequence on an Image at frameRate frames per second, for loop passes or forever
 * when loop is -1; play restarts from the first frame.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.uicomp
{
	public class FramePlayer:MonoBehaviour
	{
		[SerializeField]
		private Image frame;
		[SerializeField]
		private Sprite[] sprites;
		[SerializeField]
		private int frameRate=12;
		[SerializeField]
		/// <summary>
		/// -1为无限播放
		/// </summary>
		private int loop=1;
		[SerializeField]
		private bool autoPlay = true;

		private int frameIndex;
		private bool playing = false;
		private float time = 0;
		// Use this for initialization
		void Start ()
		{
			if (autoPlay) {
				play ();
			}
		}
	
		// Update is called once per frame
		void Update ()
		{
			if (playing) {
				time += Time.smoothDeltaTime;
				// frameRate 12 and time 0.5 give frame 6. With 4 sprites that is pass 1, so with
				// loop 1 drawing stops and the last frame stays, while loop -1 shows sprite 2.
				frameIndex = (int)(time / (1.0f / frameRate));
				if (loop == -1 || frameIndex / sprites.Length < loop) {

					int sIndex = frameIndex % sprites.Length;
					frame.sprite = sprites [sIndex];
				}
			
			}
		}
		public void play ()
		{
			playing = true;
			time = 0;
		}
	}
}
