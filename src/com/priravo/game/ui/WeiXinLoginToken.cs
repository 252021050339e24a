/*
 * Sends a login request with fixed credentials whenever login is called.
 */
using UnityEngine;   
using com.priravo.utils;
using com.priravo.game;  
using com.priravo.game.user;

namespace com.priravo.game.ui {
	public class WeiXinLoginToken : MonoBehaviour {
        
        public void login () {
			UserWebUtils.getInstance().login("test_user","YOUR_PASSWORD");
        }
	}
}
