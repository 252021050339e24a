/*
 * Fills the room-card price panel for a round option. Options 0, 1 and 2 set the title to the gold
 * price of one card and the cost line to -32, -55 or -80.
 */
using UnityEngine;
using UnityEngine.UI;
namespace com.priravo.game.poker.pdk.ui
{
    public class ToCardPanelUI : MonoBehaviour
    {
        [SerializeField]
        private Text titleTxt;
        [SerializeField]
        private Text myMoneyTxt;
        [SerializeField]
        private Text payTxt;
        [SerializeField]
        private NumberStep num;

        public void show(int round)
        {
            // Any other value leaves both texts unchanged; myMoneyTxt and num are not touched
            // here.
            switch (round)
            {
                case 0:
                    titleTxt.text = "１张房卡＝32金币";
                    payTxt.text = "-32";
                    break;
                case 1:
                    titleTxt.text = "１张房卡＝55金币";
                    payTxt.text = "-55";
                    break;
                case 2:
                    titleTxt.text = "１张房卡＝80金币";
                    payTxt.text = "-80";
                    break;
            }
        }
    }
}
