/*
 * Shows the state of one on-screen seat by passing that seat's player stat to
 * UIButtonStatShow.setData. The display position is converted with SeatUtils into a data seat
 * index relative to the local player's seat and seatTotal. This conversion is repeated on every
 * onGameStatChange from GamePokerData, which is subscribed in Start and removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.utils;

namespace com.priravo.game.poker.ui
{
   /// <summary>
   /// 用户状态显示 
   /// </summary>
    public class UIBetPokerSeatPlayerStat : UIButtonStatShow
    {
        [SerializeField]
        int seatDisplayIndex = 0;

        GamePokerData current;

        /// <summary>
        /// 座位上的最大玩家数
        /// </summary>
        [SerializeField]
        int seatTotal = 5;

        // Use this for initialization
        void Start()
        {
            init();
        }

        void OnDestroy()
        {
            clear();
        }

        protected virtual void init()
        {
            current = GamePokerData.getCurrent();

            if (current != null)
            {
                current.onGameStatChange += onGameStatChange;
            }
            else
            {
                // Without game data nothing is subscribed and no initial state is shown; clear
                // then does nothing because current is null.
                return;
            }
            // Applies the current state at once instead of waiting for the first change event.
            onGameStatChange(GamePokerData.getCurrent().getCurrentActionIndex());
        }
        protected virtual void clear()
        {
            if (current!=null)
            {
                current.onGameStatChange -= onGameStatChange;
            }
        }
        
        void onGameStatChange(int actionIndex)
        {
            int seatDataIndex = SeatUtils.getDataIndexByDisplayIndex(seatDisplayIndex, GameTable.instance.getMySeatIndex(),seatTotal);

            setData(GamePokerData.getCurrent().getSeatPlayerStat(seatDataIndex));
        }

    }
}
