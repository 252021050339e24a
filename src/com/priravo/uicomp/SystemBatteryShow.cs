using UnityEngine;
using System.Collections;
using System.Runtime.InteropServices;
using System;
using UnityEngine.UI;

namespace com.priravo.uicomp
{
	public class SystemBatteryShow : MonoBehaviour
	{

		[SerializeField]
		private Transform transf;
		[SerializeField]
		private Text txt;

		[SerializeField]
		private Sprite[] stat_imgs;
		[SerializeField]
		private Image stat_img;
		
		
		// Use this for initialization
		void Start ()
		{
			StartCoroutine ("UpdataBattery");
		}
		
		private Vector3 scaleVec = new Vector3 (1, 1, 1);
		
		/// <summary>
		/// A reading of -1 (unreadable) draws an empty bar. With 4 sprites each covers 25 percent,
		/// so 60 picks index 2; the index is clamped into range.
		/// </summary>
		IEnumerator UpdataBattery ()
		{
			while (true) {
				float b = 0;
				b = GetBatteryLevel ();
				
				scaleVec.x = b == -1 ? 0 : b / 100;
				if (txt) {
					txt.text = b + "";
				}
				transf.localScale = scaleVec;
			
				if (stat_img != null && stat_imgs.Length > 0) {
					int index = (int)Math.Floor (b / (100 / stat_imgs.Length));
					if (index >= stat_imgs.Length) {
						index = stat_imgs.Length - 1;
					} else if (index < 0) {
						index = 0;
					}
					stat_img.sprite = stat_imgs [index];

				}
				// Polls again after 300 seconds.
				yield return new WaitForSeconds (300f);
//			check every five minute
			}
		}

		/// <summary>
		/// Gets the battery level 
		/// </summary>
		/// <returns>The battery percentage of charge, or -1 if the battery level could not be read</returns>
		private int GetBatteryLevel ()
		{ 
			try {
				string testString = BatteryInfo.getBatteryInfo ("/sys/class/power_supply/battery/capacity");
				return int.Parse (testString);
				
			} catch (Exception ex) {
				Debug.Log ("Failed to read battery power; " + ex.Message);

			}
			return -1;
		}
		






		[DllImport ("__Internal")]
		private static extern float getiOSBatteryLevel ();
		// the native function for the ios side
		private float GetiOSBattery ()
		{
			return getiOSBatteryLevel () * 100;
		}



	}
}
