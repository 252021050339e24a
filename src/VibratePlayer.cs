/*
 * Repeats short device vibrations at a fixed spacing through a coroutine that restarts itself,
 * either without end (total -1) or for a set count. The static entry points forward to the most
 * recent instance that ran Start, and do nothing before any has.
 */
using System.Collections;
using UnityEngine;

//用于长时间震动,每间隔一定的时间进行短时间震动的线程控制
public class VibratePlayer:MonoBehaviour
{
		private bool vibrating;
	
		public float spaceSec = 1;

		private static VibratePlayer instance;
	
		/// <summary>
		/// -1 means no limit. Each start call overwrites this even while already vibrating, so the
		/// running loop picks up the new total.
		/// </summary>
		private int vibrateTotal = -1;
	
		private int vibrateNum;
	
		public static void StartVibrate ()
		{
				if (instance != null) {
						instance.startVibrate (-1);	
				}
		}
	
		public static void StartVibrate (int total)
		{
				if (instance != null) {
						instance.startVibrate (total);	
				}
		}
	
		public static void StopVibrate ()
		{
				if (instance != null) {
						instance.stopVibrate ();	
				}
		}
	
		void Start ()
		{
				instance = this;
				DontDestroyOnLoad (gameObject);
		}
		
		public void startStop ()
		{
				if (!vibrating) {
						startVibrate (-1);
				} else {
						stopVibrate ();
				}
		}
	
		public void startVibrate (int total)
		{
				vibrateTotal = total;
		
				if (vibrating)
						return;	
		
				vibrateNum = 0;
				vibrating = true;
		
				StartCoroutine (_startVibrate (spaceSec));
		}
	
		public void stopVibrate ()
		{	
				vibrating = false;	
				// Also cancels the pending wait, so no further vibration fires.
				StopAllCoroutines ();
		}
							
		/// <summary>
		/// Each run vibrates, counts, waits, then starts a fresh copy. With total 3, counts reach
		/// 1, 2, 3, and the third check fails, ending after three vibrations.
		/// </summary>
		IEnumerator _startVibrate (float sec)
		{
				Handheld.Vibrate ();
		
				if (vibrating) {
						vibrateNum ++;
				
						yield return new WaitForSeconds (sec);
				
						if (vibrating) {
								if (vibrateTotal == -1 || vibrateTotal > vibrateNum) {
										StartCoroutine (_startVibrate (sec));
								} else {
										vibrating = false;
								}
						}
				}
		}
}
