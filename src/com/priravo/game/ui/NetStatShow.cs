/*
 * Shows this object while a network operation is under way. It starts hidden, reacts to socket and
 * web status events, and unsubscribes on destroy.
 */
using UnityEngine;
using com.priravo.net;

namespace com.priravo.game.ui {
	public class NetStatShow : MonoBehaviour {
		
		void Start() {
			gameObject.SetActive(false);
			NetEventCenter.instance.onNetStatChange += socketHandler;
			NetEventCenter.instance.onWebStatChange += webHandler;
		}
		
		void OnDestroy() {
			NetEventCenter.instance.onNetStatChange -= socketHandler;
			NetEventCenter.instance.onWebStatChange -= webHandler;
		}
		
		private void socketHandler (ChannelHandleContext ctx, int stat) {
			// Socket status 1 shows it and any other socket status hides it; web statuses 5 and 6
			// show and hide it, and other web statuses change nothing.
			if (stat == 1) {
				gameObject.SetActive(true);
			} else {
				gameObject.SetActive(false);
			}
		}
		
		 private void webHandler (int stat) {
			if (stat == 5) {
				gameObject.SetActive(true);
			} else if (stat == 6) {
				gameObject.SetActive(false);
			}
		 }
	}
}
