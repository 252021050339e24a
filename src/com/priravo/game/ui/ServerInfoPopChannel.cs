/*
 * Shows server alerts whose channel has bit value 4 set as a popup lasting showTime seconds;
 * channel 7 reaches all three alert components.
 */
using UnityEngine;
using com.priravo.gate;

namespace com.priravo.game.ui {
	public class ServerInfoPopChannel : MonoBehaviour {
		
		[SerializeField]
		private float showTime = 3.0F;

		void Start() {
			ServerAlert.instance.onAlert += onAlert;
		}
		
		void OnDestroy() {
			ServerAlert.instance.onAlert -= onAlert;
		}
		
		private void onAlert (string info, int channel, string title) {
			if ((4 & channel) > 0) {
				InfoPop.show(info, showTime);
			}
		}

	}
}
