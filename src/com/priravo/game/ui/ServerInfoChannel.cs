/*
 * Adds server alerts whose channel has bit value 1 set to a scrolling text line. The title is
 * added as a bracketed prefix when it is neither null nor empty.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.uicomp;
using com.priravo.gate;

namespace com.priravo.game.ui {
	public class ServerInfoChannel : MonoBehaviour {
		
		[SerializeField]
		private HScrollShow text;

		void Start() {
			ServerAlert.instance.onAlert += onInfo;
		}
		
		void OnDestroy() {
			ServerAlert.instance.onAlert -= onInfo;
		}
		
		private void onInfo (string info, int channel, string title) {
			if ((channel & 1) > 0) {
				if (title != null && title != string.Empty) {
					text.addText("【"+ title + "】" + info);
				} else {
					text.addText(info);
				}
				
			}
		}

	}
}
