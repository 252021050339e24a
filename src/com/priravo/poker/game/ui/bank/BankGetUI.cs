/*
 * Withdraw form. It checks the password and amount, compares the amount with the user's bank
 * balance, and sends MsgBank with type 0 and the password hashed by MD5Utils.PHP_MD5. Each failed
 * check shows an Alert and sends nothing.
 */
using com.priravo.gate.message;
using com.priravo.net;
using com.priravo.utils;
using UnityEngine;
using UnityEngine.UI;
namespace com.priravo.poker.game.ui.bank
{
    public class BankGetUI:MonoBehaviour
    {
        [SerializeField]
        private InputField saveText;
        [SerializeField]
        private InputField password;
        void Start()
        {
        }

        public void reset()
        {
            saveText.text = string.Empty;
            password.text = string.Empty;
        }
        public void getBank()
        {
            // The password is checked before the amount, so an empty form reports the missing
            // password first.
            if (password.text.Trim() == string.Empty)
            {
                Alert.alert(GlobalLgConfig.ALERT_NEED_INPUT_PASSWORD);
                return;
            }
            string money = saveText.text.Trim();
            if (money == string.Empty)
            {
                Alert.alert(GlobalLgConfig.ALERT_INPUT_NEED_MONEY);
            }
            else
            {
                // The typed text is converted by GameUnitConversion.getMoney before it is compared
                // with the balance.
                int mon = GameUnitConversion.getMoney(money);
                MsgUserInfo mi = GameDataCenter.getMyUser();
                // An equal amount passes; for example, a bank balance of 500 with a request of 500
                // sends the message.
                if (mi.bank >= mon)
                {
                    MsgBank msgSave = new MsgBank(mon, 0, MD5Utils.PHP_MD5(password.text));
                    GameSocket.instance.send(msgSave);
                }
                else
                {
                    Alert.alert(GlobalLgConfig.ALERT_NO_MONEY);
                }
            }
        }
    }
}
