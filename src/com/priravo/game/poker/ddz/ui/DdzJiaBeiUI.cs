/*
 * A button handler that sends the chosen bei value as a MsgPokerDdzJiaBei and then hides its own
 * GameObject.
 */
using UnityEngine;
using com.priravo.game.poker.ddz.message;

namespace com.priravo.game.poker.ddz.ui
{
    public class DdzJiaBeiUI : MonoBehaviour
    {
        public void jiaBei(int bei)
        {
            GameSocket.instance.send(new MsgPokerDdzJiaBei(bei));
            this.gameObject.SetActive(false);
        }
    }
}
