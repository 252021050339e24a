/*
 * Switches a linked poker list's animation off two seconds after the player at a fixed display
 * seat gets stat bit 2, and restores the starting mode otherwise. Start caches the starting mode
 * and subscribes to game-state changes only when a list is assigned, and OnDestroy unsubscribes.
 */
using UnityEngine;

namespace com.priravo.game.poker.thirtween.fujian1.ui
{

    public class PokerListAnimCtrl : MonoBehaviour
    {
        [SerializeField]
        private int seatTotal = 5;
        [SerializeField]
        private int seatDisplayIndex;

        [SerializeField]
        private PokerListAnim ctrlPokerList;
        private GamePokerData current;

        /// <summary>
        /// animMode keeps the list's mode as read at Start, and currMode tracks what this
        /// controller last set or scheduled.
        /// </summary>
        private bool animMode;
        private bool currMode;

        void Start()
        {
            if (ctrlPokerList != null)
            {
                currMode = animMode = ctrlPokerList.animMode;
                current = GamePokerData.getCurrent();
                setStateEvent(true);
            }
        }

        void OnDestroy()
        {
            setStateEvent(false);
            current = null;
        }

        private void setStateEvent(bool addEvent)
        {
            if (addEvent)
            {
                if (current != null)
                {
                    current.onGameStatChange += onAnimCtrl;
                }
            }
            else if (current != null)
            {
                current.onGameStatChange -= onAnimCtrl;
            }
        }

        private void onAnimCtrl(int actionIndex)
        {
            // Converts the configured display slot into the data seat relative to the local
            // player's seat, across seatTotal seats.
            int seat = com.priravo.utils.SeatUtils.getDataIndexByDisplayIndex(seatDisplayIndex, GameTable.instance.getMySeatIndex(), seatTotal);
            int stat = GamePokerData.getCurrent().getSeatPlayerStat(seat);
            if ((stat & 2) == 2)
            {
                closeAnim();
                Debug.Log("---------------动画关闭");
            }
            else
            {
                ctrlPokerList.animMode = animMode;
                currMode = animMode;

                // Cancels every pending Invoke on this component, including a close that closeAnim
                // scheduled.
                base.CancelInvoke();
            }
        }

        private void closeAnim()
        {
            // Because of the currMode guard, only one delayed close is scheduled per restore, so
            // repeated state events while the bit stays set queue no more.
            if (currMode)
            {
                currMode = false;
                Invoke("doCloseAnim", 2.0f);
            }
        }

        void doCloseAnim()
        {
            ctrlPokerList.animMode = false;
        }
    }
}
