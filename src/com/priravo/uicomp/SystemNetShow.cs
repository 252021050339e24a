/*
 * Polls Wi-Fi signal quality once a minute and shows it as a number and as one of statImages. The
 * signal is read through the NativeWifi wrapper only when Unity reports a local-area connection.
 * Otherwise, or when no connected network is found, quality is 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using NativeWifi;


namespace com.priravo.uicomp
{
	public class SystemNetShow : MonoBehaviour
	{

		[SerializeField]
		private Text RSSITxt;
		[SerializeField]
		private Image RSSIImg;
		[SerializeField]
		private Sprite[] statImages;

		// Use this for initialization
		void Start ()
		{
		
			StartCoroutine ("UpdataNetStat");
		
		}
	
		IEnumerator UpdataNetStat ()
		{
			while (true) {
				uint q = 0;
				if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
					q = ChkWlanSignalQuality ();
				}

				if (RSSITxt != null) {
					RSSITxt.text = q + "";
				}
				if (RSSIImg != null && statImages != null && statImages.Length > 0) {
					// Quality is split into equal bands: with 4 images step is 25, so quality 60
					// picks index 2, and 100 would give 4, which is capped to the last image.
					int step = 100 / (statImages.Length);
					int index = (int)(q / (uint)step);
					if (index >= statImages.Length) {
						index = statImages.Length - 1;	
					}
					RSSIImg.sprite = statImages [index];
				}
				yield return new WaitForSeconds (60);
				// check net stat each minute
				
			}
		
		}
	
	
		private static string GetStringForSSID (Wlan.Dot11Ssid ssid)
		{
			return System.Text.Encoding.ASCII.GetString (ssid.SSID, 0, (int)ssid.SSIDLength);
		}

	
		private uint ChkWlanSignalQuality ()
		{
			WlanClient client = new WlanClient ();
			foreach (WlanClient.WlanInterface wlanIface in client.Interfaces) {
				Wlan.WlanAvailableNetwork[] networks = wlanIface.GetAvailableNetworkList (Wlan.WlanGetAvailableNetworkFlags.IncludeAllManualHiddenProfiles);
				foreach (Wlan.WlanAvailableNetwork network in networks) {
					// The first connectable network flagged as Connected, on any interface,
					// supplies the value.
					if (network.networkConnectable && (network.flags & Wlan.WlanAvailableNetworkFlags.Connected) == Wlan.WlanAvailableNetworkFlags.Connected) {
						return network.wlanSignalQuality;
					}
				}
			}
			return 0;
		// connected not found
		}
		
	}
}
