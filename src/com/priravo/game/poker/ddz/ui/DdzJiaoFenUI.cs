/*
 * A bidding panel that, on each enable, shows only the child buttons at or above the current
 * maximum bid from GameDdz; a click sends the bid and hides the panel.
 */
using UnityEngine;
using com.priravo.game.poker.ddz.message;

namespace com.priravo.game.poker.ddz.ui
{
    public class DdzJiaoFenUI : MonoBehaviour
    {

        // Use this for initialization
        void Start()
        {

        }

        void OnEnable()
        {
            for (int i = 0, n = transform.childCount; i < n; i++)
            {
                // Child order is bid order: with four children and a current maximum of 2,
                // children 0 and 1 are hidden and 2 and 3 shown.
                transform.GetChild(i).gameObject.SetActive(i >= GameDdz.instance.getCurrentMaxJiaoFen());
            }
        }

        public void jiaoFen(int fen)
        {
            GameSocket.instance.send(new MsgPokerDdzJiaoFen(fen));
            this.gameObject.SetActive(false);
        }
    }
}
