/*
 * Shows server alerts whose channel has bit value 2 set as a modal Alert with the given title.
 */
using UnityEngine;
using com.priravo.gate;

namespace com.priravo.game.ui {
	public class ServerAlertChannel : MonoBehaviour {

		void Start() {
			ServerAlert.instance.onAlert += onAlert;
		}
		
		void OnDestroy() {
			ServerAlert.instance.onAlert -= onAlert;
		}
		
		private void onAlert (string info, int channel, string title) {
			if ((2 & channel) > 0) {
				Alert.alert(info, title);
			}
		}

	}
}
