/*
 * Persistent admin component that keeps the app running while unfocused, survives scene loads and
 * initialises GameControler. It turns server changes into feedback: each order-list change raises
 * the alert event, and each player online or offline change is logged and played as a sound.
 * OnDestroy removes the handlers and closes the game socket.
 */
using UnityEngine;
using com.priravo.game;
using com.priravo.gate;
using com.priravo.gate.message;
using com.priravo.admin.message;
using com.priravo.admin.data;
using com.priravo.utils;

namespace com.priravo.admin
{
	public class AdminLiveKeep : MonoBehaviour
	{
		[SerializeField]
		private AudioClip onlineSound;
		[SerializeField]
		private AudioClip outlineSound;
		[SerializeField]
		private AudioClip messageSound;
		
		// Use this for initialization
		void Start ()
		{
			// Keeps Update and event handlers running while the window is unfocused.
			Application.runInBackground = true;
			DontDestroyOnLoad (gameObject);
			GameControler.instance.init ();
			GateEventCenter.instance.onUserOnlineStatChange += onPlayerOnlineStatChange;
			// Removal in OnDestroy builds a new delegate for the same method; delegate equality by
			// target and method makes it match this one.
			AdminDataCenter.adminOrderDic.onDataChange += new com.priravo.utils.DataCenter<MsgAdminOrderItem>.OnDataEvent (onOrderDataChange);
			
			GameSetting.instance.bgSoundOn=false;
		}
		
		void OnDestroy ()
		{
			GateEventCenter.instance.onLogin -= onLogin;
			GateEventCenter.instance.onUserOnlineStatChange -= onPlayerOnlineStatChange;
			AdminDataCenter.adminOrderDic.onDataChange -= new com.priravo.utils.DataCenter<MsgAdminOrderItem>.OnDataEvent (onOrderDataChange);
			GameSocket.instance.close();
		}

		private Coroutine soundCoroutine;

		private void onLogin (MsgLogin msg)
		{
			GateEventCenter.instance.onLogin -= onLogin;
		}

		
		private void onReconnectAlert (int k)
		{
			if (k == Alert.YES) {
				
				GameSocket.instance.connect ();
			} else {
				if (!GameSocket.instance.isConnected) {
					
					GameControler.instance.backLogin ();
				}
			}
		}
		
		private void onAlert (int k)
		{
			if (k == Alert.YES) {
				Application.Quit ();
			}
		}
		
		private void onOrderDataChange (int id)
		{
			AdminEventCenter.instance.alertSound();
		}
		
		/// <summary>
		/// stat 0 means offline and 1 online; other values do nothing. The sound plays even when
		/// the user is not in userDataCenter; only the log line needs the record.
		/// </summary>
		private void onPlayerOnlineStatChange (int userID, byte stat)
		{
			MsgUserInfo player = GameDataCenter.userDataCenter.getData (userID);
			if (stat == 0) {
				if (player != null) {
					AdminLog.log (player.name + "下线了");
				}
				SoundPlayer.getInstance ().playUISound (outlineSound);
			} else if (stat == 1) {
				if (player != null) {
					AdminLog.log (player.name + "上线了");
				}
				SoundPlayer.getInstance ().playUISound (onlineSound);
			}
		}
	}
}
