/*
 * Keeps a persistent object that handles network and web status events and drives reconnection,
 * token login and periodic server time sync. Start subscribes the handlers, and OnDestroy removes
 * them and closes the socket. A closed connection shows a switch alert, reconnects automatically
 * or asks the user. A failed connection retries until a counter passes the configured total. A
 * successful connection resets the counter, sends the token login on the main thread and starts
 * the time sync loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.priravo.net;
using com.priravo.gate;
using com.priravo.gate.message;
using com.priravo.game.user;

namespace com.priravo.game.ui{
	public class LiveKeep : MonoBehaviour {

		//显示网络状态
		[SerializeField]
		GameObject netStatShowPref;

		//断线掉线重连
		[SerializeField]
		bool autoReconnect = true;

		//重连重试次数
		[SerializeField]
		int retryTotalOnTimeOutConnect = 3;

		//重连计数
		int timeOutReconnectTryNum = 0;

		//允许home 键回退时询问
		[SerializeField]
		bool enableHomeBack = true;

		/// <summary>
		/// 在线时间同步的间隔 一般10秒
		/// </summary>
		[SerializeField]
		float synTimeDis = 10;

		/// <summary>
		/// 在线时间同步的协程
		/// </summary>
		Coroutine synCor = null;

		// Use this for initialization
		void Start () {
			if(netStatShowPref != null){
				GameObject go = Instantiate (netStatShowPref) as GameObject;
				if (null != go) {
					DontDestroyOnLoad( go.gameObject);
				}
			}

			DontDestroyOnLoad (gameObject);
			GameControler.instance.init ();
			LeanLoader.init ();
			NetEventCenter.instance.onNetStatChange += onNetStat;
			NetEventCenter.instance.onWebStatChange += webHandler;
		}

		private void OnDestroy(){
			//注销事件
			NetEventCenter.instance.onNetStatChange -= onNetStat;
			NetEventCenter.instance.onWebStatChange -= webHandler;
			GateEventCenter.instance.onLogin -= onLogin;
			GameSocket.instance.close();
		}

		private void OnApplicationFocus(bool hasFocus) {
			if (GameSocket.instance.isConnected) {
				// Tells the server the player left (1) when focus is lost and returned (0) when it
				// comes back; nothing is sent while disconnected.
				GameSocket.instance.send( new MsgOneInt( GameProtocolCode.LEAVE, hasFocus? 0 : 1));
			}
		}

		private void webHandler(int stat){
			//解密错误
			if (stat == 9) {
				GameControler.instance.toLoginMenu(GLoginMenuStat.LOGIN);
			} else if (stat == 8) {
				Alert.alert(GlobalLgConfig.ALERT_LOGIN_FAIL);
				GameControler.instance.toLoginMenu(GLoginMenuStat.LOGIN);
			}
			else if(stat == 10 || stat == 11){
				// Clearing the token makes a later reconnect return false, so checkToReconnect
				// falls back to the fast-start menu.
				LocalGameData.instance.token = null;
				GameControler.instance.toLoginMenu(GLoginMenuStat.LOGIN);
			}
		}

		/// <summary>
		/// 网络状态改变
		/// </summary>
		/// <param name="ctx">连接上下文</param>
		/// <param name="stat">网络状态</param>
		private void onNetStat(ChannelHandleContext ctx, int stat){
			//主动关闭则不处理
			if (GameSocket.instance.isManualClose()) {
				return;
			}
			//连接关闭
			if(stat == 3){
				//因为顶号断开的
				if (GameModel.onlineSwitched) {
					GameModel.onlineSwitched = false;
					Alert.alert(GlobalLgConfig.ALERT_ONLINE_SWITCH, onReconnectAlert);
				} 
				//尝试重连
				else if (autoReconnect) {
					checkToReconnect ();
				}
				else {
					Alert.alert (GlobalLgConfig.ALERT_SOKET_CLOSED_RETRY, onReconnectAlert);
				}
				return;
			}
			//连接失败
			else if(stat == 4){
				//需要重试次数计数 连续两次则提示
				timeOutTryReconnect();
				return;
			}
			//已连接
			else if(stat == 2){
				timeOutReconnectTryNum = 0;
				//连上了 直接登录 这里有一个发token给服务器的过程
				GateEventCenter.instance.onLogin += onLogin;
				GameEventCenter.instance.setLoginMenuStat (GLoginMenuStat.HIDE_ALL);
				// Queued to the main thread because synRemoteTime starts a coroutine, which Unity
				// only allows there.
				LoomRun.QueueOnMainThread(delegate{
					GameSocket.instance.send ( new MsgTokenLogin( LocalGameData.instance.token, LocalGameData.loginMode));
					//启用Socket连接后 同步一下服务器时光
					if(synTimeDis>0){
						synRemoteTime();
					}
				});
				
				return;
			}
			
		}
		
		private void onLogin(MsgLogin msg){
			GateEventCenter.instance.onLogin -= onLogin;
		}
		
		private void onReconnectAlert(int k){
			if (k == Alert.YES) {
				if(!GameSocket.instance.isConnected){
					checkToReconnect ();
				}
				else{
					Alert.alert("重连出错！当前正在连接中！");
				}
			} else {
				if(!GameSocket.instance.isConnected){
					GameControler.instance.toLoginMenu(GLoginMenuStat.MENU);
				}
			}
		}
		
		private void onTimeOutAlert(int k){
			//确定登录
			GameControler.instance.toLoginMenu(GLoginMenuStat.MENU);
		}
		
		// Update is called once per frame
		void Update () {
			if (enableHomeBack && Input.GetKeyDown (KeyCode.Escape)) {
				Alert.alert("确定要退出吗？",onAlert);
			}
		}
		
		void onAlert(int k){
			if (k == Alert.YES) {
				Application.Quit ();
			}
		}
		
		#region 网络连接相关

		//自动尝试恢复重连
		public void checkToReconnect(){
			// With no token, or when the socket token login reports failure, the player goes to
			// the fast-start login menu.
			if(!reconnect ()){
				GameControler.instance.toLoginMenu (GLoginMenuStat.FAST_START);
			}
		}
		
		//私有重连
		public bool reconnect(){
			string token = LocalGameData.instance.token;	
			if (!string.IsNullOrEmpty(token)) {
				return UserWebUtils.getInstance ().tokenLoginSocket ();		
			}
			return false;
		}

		//连接错误处理
		void timeOutTryReconnect(){
			// With the default total of 3, failures one to four each bump the counter and retry;
			// the fifth sees 4 > 3, resets the counter and shows the time-out alert.
			if (timeOutReconnectTryNum > retryTotalOnTimeOutConnect) {
				timeOutReconnectTryNum = 0;
				Alert.alert(GlobalLgConfig.ALERT_SOCKET_TIME_OUT, onTimeOutAlert);
			}
			else{
				timeOutReconnectTryNum++;
				GLog.error("连接超时重连次数:"+timeOutReconnectTryNum);
				checkToReconnect();
			}
		}
		//启用同步远程时间


		/// <summary>
		/// 同步连接到服务器后的时间误差，主要为了同步服务器的Timer
		/// </summary>
		void synRemoteTime(){
			// Stopping any running loop first keeps only one sync coroutine active.
			if (synCor != null) {
				StopCoroutine(synCor);
			}
			synCor = StartCoroutine (_synRemoteTime());
		}
		IEnumerator _synRemoteTime(){
			yield return new WaitForSeconds(synTimeDis);
			// Cleared before rescheduling; if the socket has dropped, the loop ends here and the
			// next connection restarts it.
			synCor = null;
			if (GameSocket.instance.isConnected) {
				RemoteTimer.requestRemoteTime ();
				//循环发
				synRemoteTime();
			}
		}
		
		#endregion
	}
}
