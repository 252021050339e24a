/*
 * Handles buying coins from a money field. buy converts the amount and sends a purchase message
 * over the game socket, and pay opens the web payment page.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.gate.message;
using com.priravo.gate;

namespace com.priravo.game.ui.main {
	public class BuyPanel : MonoBehaviour {
		
		[SerializeField]
		private InputField money;
		
		[SerializeField]
		private InputField accounts;
		
		void Start () {
			
		}
		
		public void buy () {
			
			// Only an amount that converts to a positive value is sent; zero, negative or
			// unreadable input shows the enter-amount alert.
			int needMoney = GameUnitConversion.getMoney(money.text.Trim());
			
			if (needMoney > 0) {
				string accountsStr = string.Empty;
				if (accounts != null) {
					accountsStr = accounts.text.Trim();
				}
				// An unassigned accounts field sends an empty string.
				MsgBuyGoods msg = new MsgBuyGoods(0, needMoney, accountsStr, GlobalLgConfig.I_OUTLINE_PAY);
				GameSocket.instance.send(msg);
			} else {
				Alert.alert(GlobalLgConfig.ALERT_INPUT_NEED_MONEY);
			}
		}
		
		public void pay () {
			string moneystr = money.text.Trim();
			if (moneystr != string.Empty) {
				// The trimmed text is put into the query as typed, next to the user ID, without
				// being converted.
				Application.OpenURL(GameConfig.WEB_ROOT+GameConfig.PAY+"?uid="+GameDataCenter.getUserID()+"&money="+moneystr);
			} else {
				Alert.alert(GlobalLgConfig.ALERT_INPUT_NEED_MONEY);
			}
		}
	}
}
