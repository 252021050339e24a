/*
 * Runs queued texts as a marquee, one at a time. addText starts a text at once when idle, or
 * queues it. Update scrolls the text until it has fully left, then checkNext starts the next
 * queued text or hides the background.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace com.priravo.uicomp
{
	public class HScrollShow:HScrollText
	{
		public const int MOVING = 1;
		public const int NONE = 0;
		[SerializeField]
		private GameObject bgObject;

		private int stat = NONE;
		[SerializeField]
		private float speed = 20;

		private float scroll;
		private float maxScroll;
		private Queue infos = new Queue ();

		void Update ()
		{
			if (stat == MOVING) {
				if (scroll < maxScroll) {
					scroll += speed * Time.smoothDeltaTime;
					_setHScroll (scroll);
				} else {
					stat = NONE;
					checkNext ();
				}
			}
		}
		void toLast ()
		{
			// A scroll of minus the container width puts the start of the text at the container's
			// right edge, outside view.
			scroll = -rectTransform.sizeDelta.x;
			_setHScroll (scroll);
			onPlayStart ();
		}
		void checkNext ()
		{
			if (infos.Count > 0) {
				string info =infos.Dequeue () as string;
				addText (info);

			} else {
				onPlayComplete ();
			}
		}
		public void addText (string info)
		{
			if (stat == NONE) {
				toLast ();
				text = info;
				// A container 300 wide and a text 500 wide give 200 + 300 = 500, so scrolling runs
				// from -300 to 500, which takes 40 s at speed 20.
				maxScroll = getMaxHScroll() + rectTransform.sizeDelta.x;
				stat = MOVING;
			} else {
				infos.Enqueue (info);
			}
		}
		protected virtual void onPlayStart(){
			if (bgObject != null) {
				bgObject.SetActive (true);
			}
		}
		protected virtual void onPlayComplete(){
			if (bgObject != null) {
				bgObject.SetActive (false);
			}
		}
	}
}
