/*
 * Shows one seat's player status flags through UIStatShow. On init it captures the current
 * GamePokerData, attaches to its game stat event and draws once. Each event maps the configured
 * display position to a seat and passes that seat's status bits to setData. setSeatConfig moves it
 * to another position at runtime, and setUseAble detaches or reattaches the event.
 */
using UnityEngine;
using com.priravo.game.poker.ui;
using com.priravo.game.poker.core;
using com.priravo.utils;

namespace com.priravo.game.poker.ui
{
    /// <summary>
    /// 位置状态的数据提示
    /// </summary>
    /// 
    public class UIPokerSeatPlayerStatTip : UIStatShow
    {

        /// <summary>
        /// Position on screen; it is converted to a data seat index unless fixedSeatMode is set, in
        /// which case it is used as the seat index directly.
        /// </summary>
        [SerializeField]
        private int seatDisplayIndex;
        [SerializeField]
        private int seatTotal = 5;
        [SerializeField]
        private bool fixedSeatMode = false;
        private GamePokerData current;
        /// <summary>
        /// Last status value passed to setData, kept readable from outside.
        /// </summary>
        public int showTags;

        [SerializeField]
        private int testTag;
        private bool inited = false;
        private bool useAble = true;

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
            // Start and setSeatConfig can both call init; this flag keeps the event from being
            // attached twice.
            if (inited)
            {
                return;
            }
            inited = true;
            current = GamePokerData.getCurrent();
            setEvent(true);
            if (current != null)
            {
                onGameStatChange(current.getCurrentActionIndex());
            }



        }

        protected virtual void clear()
        {
            setEvent(false);
        }

        private void setEvent(bool addEvent)
        {
            if (addEvent)
            {
                current = GamePokerData.getCurrent();
                if (current != null)
                {
                    current.onGameStatChange += new GamePokerData.OnGameStatChange(onGameStatChange);
                }
            }
            else
            {

                if (current != null)
                {
                    current.onGameStatChange -= new GamePokerData.OnGameStatChange(onGameStatChange);
                }
            }
        }

        private void onGameStatChange(int actionIndex)
        {
            int seatIndex;
            if (fixedSeatMode)
            {
                seatIndex = seatDisplayIndex;
            }
            else
            {
                // Seat index relative to the local player's seat, computed by SeatUtils over
                // seatTotal seats.
                seatIndex = SeatUtils.getDataIndexByDisplayIndex(seatDisplayIndex, GameTable.instance.getMySeatIndex(), this.seatTotal);
            }


            // When testTag is 1, the raw status is logged along with each flag bit it contains.
            if (testTag == 1)
            {
                int vv = GamePokerData.getCurrent().getSeatPlayerStat(seatIndex);
                GLog.log("-------------------------------游戏状态：" + vv);
                printTestV(vv);
            }

            setData(showTags = GamePokerData.getCurrent().getSeatPlayerStat(seatIndex));

        }

        /// <summary>
        /// 设置位置数据
        /// </summary>
        /// <param name="seatIndex"></param>
        /// <param name="seatTotal"></param>
        public void setSeatConfig(int seatIndex, int seatTotal)
        {
            this.seatTotal = seatTotal;
            this.seatDisplayIndex = seatIndex;
            if (!this.inited)
            {
                this.init();
            }
            // The handler takes its seat from the stored display index, so this argument does not
            // choose the seat.
            onGameStatChange(seatIndex);
        }

        public void setUseAble(bool useAble)
        {
            // Acts only on a real change, so repeated calls neither attach the event twice nor
            // detach it twice.
            if (this.useAble != useAble)
            {
                this.useAble = useAble;
                setEvent(useAble);
                this.enabled = useAble;
            }
        }

        void printTestV(int v)
        {

            int aa = 0;
            int bb = 8 * 4;
            while (aa < bb)
            {
                aa++;
                int cc = 1 << aa;
                GLog.log(aa + " check:" + cc);
                if ((v & cc) == cc)
                {
                    GLog.log("i:" + aa + " vv has v" + cc);
                }
            }

        }



    }
}
