/*
 * Shows recharge money as gold at ten per unit, e.g. an input of 5 shows 50; unparsable input
 * shows 0.
 */
using UnityEngine;
using UnityEngine.UI;
namespace com.priravo.game.poker.pdk.ui
{
    public class RechargPanelUI : MonoBehaviour
    {
        [SerializeField]
        private InputField moneyTxt;
        [SerializeField]
        private Text goldTxt;

        public void setMoney(int m)
        {
            moneyTxt.text = m.ToString();
        }

        public void onMoneyChange()
        {
            int money;
            int.TryParse(moneyTxt.text, out money);
            goldTxt.text = "金币：" + (money*10);
        }
    }
}
