/*
 * Extends UserInfo to show the local user's admin rank: Start binds it to the logged-in user ID,
 * and each updateShow, after the base display, maps the cached userType to a label, with the
 * player label for any other type.
 */
using UnityEngine;
using com.priravo.net;
using com.priravo.uicomp;
using UnityEngine.Events;
using UnityEngine.UI;
using com.priravo.admin.message;
using com.priravo.gate.message;

namespace com.priravo.admin.user {
	public class AdminUserInfo : UserInfo {

		[SerializeField]
		private Text adminType;

		void Start() {
			setUserID (GameDataCenter.getUserID ());
		}

		protected override void updateShow() {
			base.updateShow ();
			MsgUserInfo data = GameDataCenter.userDataCenter.getData (userID);
			// With no cached data for the user, the label keeps its previous text.
			if (data != null) {
				if (data.userType == GameRoomConfig.ADMIN_USER_BOSS) {
					adminType.text = "管理员";
				} else if (data.userType == GameRoomConfig.ADMIN_USER) {
					adminType.text = "超级管理员";
				} else if (data.userType == GameRoomConfig.ADMIN_BOSS) {
					adminType.text = "老板";

				} else {
					adminType.text = "玩家";
				}
			}
		}
	}
} 
