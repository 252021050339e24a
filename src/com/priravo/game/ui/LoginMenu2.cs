/*
 * Runs the same version check and login-state flow as LoginMenu, but without platform-only mode.
 * When the token is missing it always logs in with saved credentials or registers. Its menu state
 * shows the login and menu panels together, and it adds a forgot-password message. Start and
 * OnDestroy subscribe and unsubscribe the same two events. The version check runs 0.1 s after
 * Start.
 */
using UnityEngine;
using System.Collections;
using com.priravo.game.user;
using com.priravo.net;
using com.priravo.gate;

namespace com.priravo.game.ui {
	public class LoginMenu2 : MonoBehaviour {
		
		[SerializeField]
		private GameObject login;
		
		[SerializeField]
		private GameObject menu;
		
		[SerializeField]
		private GameObject reg;
		
		[SerializeField]
		private bool adminLoginMode;
		
		/** GameConfig.GAME_TYPE */
		[SerializeField]
		private string GAME_TYPE = "game";
		
		[SerializeField]
		private bool autoLogin = true;
		
		void Start() {
			
			GameConfig.GAME_TYPE = GAME_TYPE;
			LocalGameData.loginMode = adminLoginMode ? (byte)1 : (byte)0;
			
			GameEventCenter.instance.onLoginMenuStatChange += onLoginMenuStatChange;
			NetEventCenter.instance.onWebStatChange += checkVersionHanlder; 
			hideAll();
			StartCoroutine(lastCheck());
		}
		
		void OnDestroy() {
			GameEventCenter.instance.onLoginMenuStatChange -= onLoginMenuStatChange;
			NetEventCenter.instance.onWebStatChange -= checkVersionHanlder; 
		}
		
		/// <summary>
		/// The short delay lets other components finish their own Start before the version check.
		/// </summary>
		IEnumerator lastCheck() {
			yield return new WaitForSeconds (0.1f);
			checkVersion();
		}
		
		//检查版本
		private void checkVersion() {
			// Example: VERSION 5 with NEW_VERSION 5 proceeds to check(); NEW_VERSION 0 or 6 leads
			// either to the update alert or to a fresh version request.
			if (GameConfig.NEW_VERSION != 0 && GameConfig.VERSION >= GameConfig.NEW_VERSION) {
				check();
			} else if (GameConfig.VERSION_FILE != null) {
				Alert.alert(GlobalLgConfig.ALERT_NEW_VERSION_NEED_UPDATE,onVersionCheckAlert);
			} else {
				UserWebUtils.getInstance().checkVersion();
			}
		}
		
		//检查版本的管道
		private void checkVersionHanlder (int stat) {
			// Web statuses 12 and 13 both re-evaluate the version once the request has answered.
			if (stat == 12) {
				checkVersion();
			}
			if (stat == 13) {
				checkVersion();
			}
    	}
		
		/// <summary>
		/// The application quits whichever button is pressed; YES first opens the update file URL.
		/// </summary>
		private void onVersionCheckAlert(int k) {
			if (k == Alert.YES) {
				Application.OpenURL(GameConfig.VERSION_FILE);
    			Application.Quit();
			} else {
				Application.Quit();
			} 
		}
		
		private void onLoginMenuStatChange () {
			check();
		}
		
		private void check () {
			
			// Hiding first means HIDE_ALL and any state not handled here end with no panel
			// visible.
			hideAll();
			
			GLoginMenuStat currentStat = GameEventCenter.instance.getCurrentLoginMenuStat();
			
			if (currentStat == GLoginMenuStat.NONE) {
				
				// Here the token login is started directly through the delayed coroutine; the null
				// check happens inside fastStart.
				if (autoLogin && LocalGameData.instance.token != string.Empty) {
					StartCoroutine(_fastStart());
				} else if (LocalGameData.instance.username != string.Empty && LocalGameData.instance.password != string.Empty) {
					toLogin();
				} else {
					toMenu();
				}
				
			} else if (currentStat == GLoginMenuStat.FAST_START) {
				StartCoroutine(_fastStart());
			} else if (currentStat == GLoginMenuStat.LOGIN) {
				toLogin();
			} else if (currentStat == GLoginMenuStat.REG) {
				toRegUser();
			} else if (currentStat == GLoginMenuStat.HIDE_ALL) {
				hideAll();
			} else if (currentStat == GLoginMenuStat.MENU) {
				toMenu();
			} 

		}
		
		/** 通过IEnumerator包装一层 解决再login后立即调gameobject.active=false 的问题 */
		IEnumerator _fastStart () {
			yield return new WaitForSeconds (0.1f);
			fastStart();
		}
		
		/** 快速启动 用于tokenLogin */
		public void fastStart () {
			string token = LocalGameData.instance.token;
			
			// With no token, it logs in only when both username and password are saved; otherwise
			// it sends a register request with no arguments, and no panel is shown.
			if (token == string.Empty || token == null) {
				if (LocalGameData.instance.username != string.Empty && LocalGameData.instance.password != string.Empty) {
					UserWebUtils.getInstance().login(LocalGameData.instance.username, LocalGameData.instance.password);
				} else {
					UserWebUtils.getInstance().reg();
				}
				return;
			} 
			
			// A token login that cannot start over the socket falls back to the login panel.
			if (!UserWebUtils.getInstance().tokenLoginSocket()) {
				toLogin();
			}
		}
		
		public void hideAll () {
			login.SetActive(false);
			menu.SetActive(false);
			reg.SetActive(false);
		}
		
		public void toLogin () {
			login.SetActive(true);
			menu.SetActive(false);
			reg.SetActive(false);
		}

		public void toRegUser () {
			login.SetActive(false);
			menu.SetActive(false);
			reg.SetActive(true);
		}
		
		public void toMenu () {
			// Unlike toLogin, this leaves the login panel active together with the menu.
			login.SetActive(true);
			menu.SetActive(true);
			reg.SetActive(false);
		}
		
		public void forgetPassword() {
			Alert.alert("请联系客服修改密码！");
		}
	}
}
