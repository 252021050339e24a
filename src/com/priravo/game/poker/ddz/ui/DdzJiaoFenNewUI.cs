/*
 * Shows the tag chosen by DDZGameData.getJiaoFenUIStats on a UIDisplayTagSwitch, refreshing on
 * each onJiaoFenUIStats event, and sends a MsgPokerDdzJiaoFen when a button calls jiaoFen.
 */
using UnityEngine;
using com.priravo.game.poker.ddz.message;

namespace com.priravo.game.poker.ddz.ui
{
    public class DdzJiaoFenNewUI : MonoBehaviour
    {
        [SerializeField]private UIDisplayTagSwitch tagSwitch;

        // Use this for initialization
        void Start()
        {
            DDZGameData.instance.onJiaoFenUIStats += onJiaoFenUIChange;
            // Applies the current state at start rather than waiting for the next event.
            onJiaoFenUIChange();
        }

        void OnDestroy()
        {
            DDZGameData.instance.onJiaoFenUIStats -= onJiaoFenUIChange;
        }

        private void onJiaoFenUIChange()
        {
            if (tagSwitch != null)
            {
                int tag = DDZGameData.instance.getJiaoFenUIStats();
                tagSwitch.showTag(tag);
            }
        }

        /// <summary>
        /// This panel stays active after sending; what it shows is left to the tag state.
        /// </summary>
        public void jiaoFen(int fen)
        {
            GameSocket.instance.send(new MsgPokerDdzJiaoFen(fen));
        }
    }
}
