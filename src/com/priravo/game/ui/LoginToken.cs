/*
 * Fills the username and password fields from saved data and sends a login request after checks:
 * no request still pending, and both fields non-empty once trimmed. The typed password is hashed
 * before sending unless it already equals the saved one.
 */
using UnityEngine;   
using UnityEngine.UI;
using com.priravo.utils;
using com.priravo.game;  
using com.priravo.game.user;

namespace com.priravo.game.ui {
	public class LoginToken : MonoBehaviour {
		
		[SerializeField]
		private InputField username;
		
		[SerializeField]
		private InputField password;
		
		[SerializeField]
		private Toggle rememberPwd;
		      
        void Start() {
        	
        	// The remember toggle is optional; setRemember skips it when unassigned.
        	if (rememberPwd != null) {
        		rememberPwd.isOn = LocalGameData.instance.remenberPassword;
        	}
        	
        	setRemember();
        	
        	
        	username.text = LocalGameData.instance.username;
        	password.text = LocalGameData.instance.password;
        }
        
        public void setRemember() {
        	if (rememberPwd) {
				LocalGameData.instance.remenberPassword = rememberPwd.isOn;
			}
        }
        
		public void login () {
			
			// More requests sent than results received means one is still in flight, so a new
			// login is refused.
			if (UserWebUtils.getInstance().getSendNum() > UserWebUtils.getInstance().getResultNum()) {
				Alert.alert(GlobalLgConfig.ALERT_DATA_SENDING);
				GLog.log("GlobalLgConfig.ALERT_DATA_SENDING:"+GlobalLgConfig.ALERT_DATA_SENDING);
				return;
			}

			if (username.text.Trim() == string.Empty) {
				Alert.alert(GlobalLgConfig.ALERT_NEED_INPUT_USERNAME);
				return;
			}
			
			if (password.text.Trim() == string.Empty) {
				Alert.alert(GlobalLgConfig.ALERT_NEED_INPUT_PASSWORD);
				return;
			}
			
			string pw = password.text.Trim();
			// Example: a saved hash put back into the field equals the stored password and is sent
			// as is, while a newly typed password is hashed and the field then shows the hash.
			if (pw != LocalGameData.instance.password) {
				pw = MD5Utils.PHP_MD5(pw);
				password.text = pw;
			}
			string name = username.text.Trim();
			LocalGameData.instance.username = name;
			
			// The username is always saved, but the password only when remember-password is on.
			if (LocalGameData.instance.remenberPassword) {
				LocalGameData.instance.password = pw;
			}
			UserWebUtils.getInstance().login(name, pw);
		}
		
		// 清空再登录
		public void clearInput () {
			username.text = string.Empty;
			password.text = string.Empty;
			
			// Saved credentials are set to null here, not to empty strings.
			LocalGameData.instance.password = null;
			LocalGameData.instance.username = null;
		}
	}
}
