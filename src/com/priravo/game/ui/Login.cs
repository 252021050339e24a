/*
 * Reads a host and port from input fields, shows a loading indicator and opens the game socket,
 * hiding the indicator on the first network status event.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.net;
using System;

namespace com.priravo.game.ui
{
	public class Login : MonoBehaviour {
		[SerializeField]
		InputField ipIF;
		[SerializeField]
		InputField portIF;
		[SerializeField]
		GameObject loading;
		// Use this for initialization
		void Start () {
			GameControler.instance.init ();
		}

		void OnDestroy(){
			//注销事件
			NetEventCenter.instance.onNetStatChange -= onNetStat;
		}

		string ip;
		int port;
		public void login(){
			ip = ipIF.text;
			// A non-numeric port aborts the login silently.
			if (!Int32.TryParse(portIF.text, out port)) {
				return;
			}
			_login ();
		}

		void _login(){
			loading.SetActive (true);
			NetEventCenter.instance.onNetStatChange += onNetStat;
			GameSocket.instance.connect (ip, port);
		}

		void onNetStat(ChannelHandleContext ctx, int stat){
			// Unsubscribes at once, so only the first status after connecting is handled.
			NetEventCenter.instance.onNetStatChange -= onNetStat;
			loading.SetActive (false);
		}
	}
}
