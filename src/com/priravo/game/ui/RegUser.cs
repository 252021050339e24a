/*
 * Checks the registration form and sends a register request. It also saves the username and hashed
 * password to local game data.
 */
using UnityEngine;   
using UnityEngine.UI;
using com.priravo.game;  
using com.priravo.utils;
using com.priravo.game.user;

namespace com.priravo.game.ui {
	public class RegUser : MonoBehaviour {
		
		[SerializeField]
		private InputField username;
		
		[SerializeField]
		private InputField password;
		
		[SerializeField]
		private InputField password2;
		
		[SerializeField]
		private InputField friend;
		
		[SerializeField]
		private InputField nickName;
		
		[SerializeField]
		private bool needFriend;
		
        void Start() {
        	
        }

		public void regUser () {
			
			// Registration is blocked while an earlier request is still waiting for a result.
			if (UserWebUtils.getInstance().getSendNum() > UserWebUtils.getInstance().getResultNum()) {
				Alert.alert(GlobalLgConfig.ALERT_DATA_SENDING);
				return;
			}
			
			string name = username.text.Trim();
			if (name == string.Empty) {
				Alert.alert(GlobalLgConfig.ALERT_NEED_INPUT_USERNAME);
				return;
			}
			
			string pw = password.text.Trim();
			if (pw == string.Empty) {
				Alert.alert(GlobalLgConfig.ALERT_NEED_INPUT_PASSWORD);
				return;
			}
			
			// Both password fields are compared after trimming, so trailing spaces do not count as
			// a mismatch.
			if (pw != password2.text.Trim()) {
				Alert.alert(GlobalLgConfig.ALERT_INPUT_PASSWORD_NO_SAME);
				return;
			}
			
			// The friend field is required only when needFriend is set and the field exists.
			if (needFriend && friend != null && friend.text.Trim().Equals(string.Empty)) {
				Alert.alert(GlobalLgConfig.ALERT_NEED_INPUT_FRIEND);
				return;
			}
			
			// The stored password is the hash, while reg receives the trimmed typed password.
			LocalGameData.instance.password = MD5Utils.PHP_MD5(pw);
			LocalGameData.instance.username = name;
			
			// Without a friend field the value "game" is sent; without a nickname field the
			// username is used as the nickname.
			string friendStr = "game";
			if (friend != null) {
				friendStr = friend.text.Trim();
			}
			
			string nickStr = name;
			
			if (nickName != null) {
				nickStr = nickName.text.Trim();
			}
			
			UserWebUtils.getInstance().reg(name, pw,friendStr, nickStr);
		}
	}
}
