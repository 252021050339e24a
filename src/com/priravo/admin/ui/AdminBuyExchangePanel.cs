/*
 * Panel for one selected order. setOrderItem fills the account field and the titles for recharge
 * (buy 1) or withdrawal. sub validates the input and sends a MsgAdminBuyOrExchange with the order
 * id, the trimmed account and the reg text. close clears the item and hides the panel.
 * setOrderItem must run before sub, which reads item.
 */
using UnityEngine;
using com.priravo.gate.message;
using UnityEngine.UI;
using com.priravo.admin.message;

namespace com.priravo.admin.ui
{
	public class AdminBuyExchangePanel : MonoBehaviour
	{
		[SerializeField]
		private InputField accounts;
		[SerializeField]
		private InputField reg;
		[SerializeField]
		private Text title;
		[SerializeField]
		private Text title2;

		private MsgAdminOrderItem item;

		public AdminBuyExchangePanel ()
		{
		}

		// Use this for initialization
		void  Start ()
		{
		}

		public void setOrderItem (MsgAdminOrderItem item)
		{
			this.accounts.text = string.Empty;
			this.reg.text = string.Empty;
			this.item = item;
			// The literal text "null" is treated the same as a missing account.
			if (item.accounts != null && item.accounts != "null") {
				this.accounts.text = item.accounts;
			} else {
				this.accounts.text = string.Empty;
			}
			
			if (item.buy == 1) {
				if (title != null) {
					title.text = "充值处理";
				}
				if (title2 != null) {
					title2.text = "充值流水号";
				}
			} else {
				if (title != null) {
					title.text = "提现处理";
				}
				if (title2 != null) {
					title2.text = "提现流水号";
				}
			}
		}

		public void close ()
		{
			item = null;
			this.gameObject.SetActive (false);
		}
		
		public void sub ()
		{
			if (accounts.text.Trim () == string.Empty) {
				
				Alert.alert (GlobalLgConfig.ALERT_INPUT_ACCOUNTS);
			} else {	
				if (item.buy == 1) {
					MsgUserInfo user = GameDataCenter.userDataCenter.getData (GameDataCenter.getUserID ());
					// A buy order passes if it names goods (goodsID not 0) or if the current
					// user's money minus protectMoney covers the amount. For example, money 1000
					// and protectMoney 200 with an amount of 900 gives 800 < 900, so the alert
					// shows.
					if (item.goodsID != 0 || user.money - com.priravo.game.GameConfig.protectMoney >= item.money) {
						GameSocket.instance.send (new MsgAdminBuyOrExchange (item.id, accounts.text.Trim (), reg.text));
						this.close ();
					} else {
						Alert.alert (GlobalLgConfig.ALERT_CANT_EXCHANGE_NO_HAVE_MONEY);
					}
				} else {
					GameSocket.instance.send (new MsgAdminBuyOrExchange (item.id, accounts.text.Trim (), reg.text));
					this.close ();
				}
			}
		}
	}
}
