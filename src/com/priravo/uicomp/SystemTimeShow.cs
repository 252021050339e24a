/*
 * Shows the local time as hour:minute and refreshes it every minute.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

namespace com.priravo.uicomp
{
	public class SystemTimeShow : MonoBehaviour
	{

		[SerializeField]
		private Text timeTxt;


		// Use this for initialization
		void Start ()
		{
			StartCoroutine ("UpdataTime");
		}
	
		IEnumerator UpdataTime ()
		{
			System.DateTime now = System.DateTime.Now;
			timeTxt.text = string.Format ("{0}:{1}", now.Hour, getFullNumber (now.Minute));
			// The first wait runs until the next whole minute, so later updates land near minute
			// boundaries.
			yield return new WaitForSeconds (60 - now.Second);
			while (true) {
				now = System.DateTime.Now;
				timeTxt.text = string.Format ("{0}:{1}", now.Hour, getFullNumber (now.Minute));
				yield return new WaitForSeconds (60);
			}
		}


		/// <summary>
		/// Pads single digits with a zero: 7 becomes "07", while 42 stays "42".
		/// </summary>
		public string getFullNumber (long num)
		{
			if (num < 10) {
				return "0" + num;
			} else {
				return num + "";
			}
		}
	}
}
