/*
 * Deposit form. It converts the typed amount with GameUnitConversion.getMoney, checks it against
 * the money the user holds, and sends MsgBank with type 1 and no password. An empty amount or too
 * little money shows an Alert instead.
 */
using com.priravo.gate.message;
using com.priravo.net;
using UnityEngine;
using UnityEngine.UI;
namespace com.priravo.poker.game.ui.bank
{
    public class BankSaveUI:MonoBehaviour
    {
        [SerializeField]
        private InputField saveText;
        void Start()
        {
        }

        public void reset()
        {
            saveText.text = string.Empty;
        }
        public void saveBank()
        {
            string money = saveText.text.Trim();
            if (money == string.Empty)
            {
                Alert.alert(GlobalLgConfig.ALERT_INPUT_NEED_MONEY);
            }
            else
            {
                int mon = GameUnitConversion.getMoney(money);
                MsgUserInfo mi = GameDataCenter.getMyUser();
                // Compares with money in hand rather than bank; equality passes, so holding 300
                // allows depositing 300.
                if (mi.money >= mon)
                {
                    MsgBank msgSave = new MsgBank(mon, 1, null);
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
