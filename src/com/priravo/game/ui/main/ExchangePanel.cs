/*
 * Turns in-game money into an exchange request sent over the game socket. The player must keep at
 * least GameConfig.protectMoney after the exchange. One overload reads the amount from a field.
 * The other takes an amount directly and asks for confirmation first.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.gate.message;
using com.priravo.gate;
using com.priravo.net;

namespace com.priravo.game.ui.main {
	public class ExchangePanel : MonoBehaviour {
		
		[SerializeField]
		private InputField money;
		
		[SerializeField]
		private InputField accounts;
		
		void Start () {
			
		}
		
		public void exchange () {
			int needMoney = GameUnitConversion.getMoney(money.text.Trim());
			if (needMoney > 0) {

				int userID = GameDataCenter.getUserID();
				int haveMoney = GameDataCenter.userDataCenter.getData(userID).money;
				// Example: with 1000 held and protectMoney 200, an exchange of 800 is allowed,
				// while 801 is refused.
				if (haveMoney - GameConfig.protectMoney >= needMoney) {
					string accountsStr = accounts == null ? string.Empty : accounts.text.Trim();
					MsgExchange msg = new MsgExchange(needMoney, accountsStr);
					GameSocket.instance.send(msg);
				} else {
					Alert.alert(GlobalLgConfig.ALERT_CANT_EXCHANGE_NO_HAVE_MONEY);
				}
			} else {
				Alert.alert(GlobalLgConfig.ALERT_INPUT_NEED_MONEY);
			}
		}
		
		// 微信需求
		public void exchange (int m) {
			string accountsStr = "金币兑换";
			if (m > 0) {

				int userID = GameDataCenter.getUserID();
				int haveMoney = GameDataCenter.userDataCenter.getData(userID).money;
				if (haveMoney - GameConfig.protectMoney >= m) {
					
					Alert.alert("将花费"+ GameUnitConversion.getMoneyString(m)+"金币兑换房卡？", (int ynCode) => {
						if (ynCode == Alert.YES) {
							MsgExchange msg = new MsgExchange(m, accountsStr);
							GameSocket.instance.send(msg);
						}
					});
					
				} else {
					// The refusal message adds the amount that has to be kept, in display form.
					Alert.alert(GlobalLgConfig.ALERT_CANT_EXCHANGE_NO_HAVE_MONEY + GlobalLgConfig.ALERT_NEED_KEEP_MONEY + GameUnitConversion.getMoneyNameString(GameConfig.protectMoney));
				}
			} else {
				Alert.alert(GlobalLgConfig.ALERT_INPUT_NEED_MONEY);
			}
		}
	}
}
