/*
 * Sends a MsgPokerBet through GameSocket with the chosen amount and stat code 512. The amount
 * comes either from the UIValueSelector event or from the slider's current value.
 */
using UnityEngine;
using com.priravo.game.poker.message;
using com.priravo.net;
using com.priravo.game.ui;
using UnityEngine.UI;

namespace com.priravo.game.poker.ui
{
    /// <summary>
    /// 加注片时选择功能
    /// </summary>
    public class UIBetAdd : MonoBehaviour
    {
        [SerializeField]
        UIValueSelector chipSelector;

        [SerializeField]
        Slider slider;

        // Use this for initialization
        void Start()
        {
            chipSelector.onSelectIntValue += onChipSelect;
        }

        void OnDestroy()
        {
            chipSelector.onSelectIntValue -= onChipSelect;
        }

        void onChipSelect(int chips)
        {
            addBet(chips);
        }

        public void addBet()
        {
            if (slider!=null)
            {
                // The slider value is truncated toward zero, so 12.9 sends 12; with no slider
                // assigned, nothing is sent.
                addBet((int)slider.value);
            }
        }

        public void addBet(int bets)
        {

            MsgPokerBet m = new MsgPokerBet(bets, 512);
            GameSocket.instance.send(m);
        }
    }
}
