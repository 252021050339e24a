/*
 * Seat view that adds the seat's total bet and its appand bet value on top of UIPokerSeat.
 * checkSetEvent subscribes to PokerBetDataCenter and PokerAppandBetDataCenter only for the widgets
 * that are assigned, and unsubscribes from both unconditionally. Bet events are filtered by room
 * and redraw the whole seat. Appand bet events are filtered by seat and update only the appand
 * text and tag.
 */
using UnityEngine;
using com.priravo.game.ui;
using UnityEngine.UI;
using com.priravo.room.message;
using com.priravo.utils;

namespace com.priravo.game.poker.ui
{
    /// <summary>
    /// 牌比赛座位信息显示
    /// </summary>
    public class UIBetSeat : UIPokerSeat
    {

        [SerializeField]
        Text betText;

        [SerializeField]
        Text appandBetText;

        [SerializeField]
        UIDisplayTagSwitch appandBetTag;

        protected override void onInit()
        {
            base.onInit();

        }

        protected override void onClear()
        {
            base.onClear();
        }

        /// <summary>
        /// Removal runs for all four handlers even when some were never added; removing a delegate
        /// that is not attached leaves a C# event unchanged.
        /// </summary>
        protected override void checkSetEvent(bool addEvent)
        {
            base.checkSetEvent(addEvent);
            if (addEvent)
            {
                if (betText != null)
                {
                    PokerBetDataCenter.instance.onDataChange += onBetInfoChange;
                    PokerBetDataCenter.instance.onDataRemove += onBetInfoChange;
                }
                if (appandBetText != null || appandBetTag != null)
                {
                    PokerAppandBetDataCenter.instance.onDataChange += onAppandBetChange;
                    PokerAppandBetDataCenter.instance.onDataRemove += onAppandBetChange;
                }
            }
            else
            {

                PokerBetDataCenter.instance.onDataChange -= onBetInfoChange;
                PokerBetDataCenter.instance.onDataRemove -= onBetInfoChange;

                PokerAppandBetDataCenter.instance.onDataChange -= onAppandBetChange;
                PokerAppandBetDataCenter.instance.onDataRemove -= onAppandBetChange;
            }
        }

        /// <summary>
        /// The argument is a room id; any bet change in this room refreshes the whole seat through
        /// updateShow.
        /// </summary>
        void onBetInfoChange(int roomID)
        {
            if (roomID==this.roomID)
            {
                updateShow();
            }

        }

        /// <summary>
        /// The argument here is a seat index, unlike the room id received by the bet handler.
        /// </summary>
        void onAppandBetChange(int seatIndex)
        {

            if (seatIndex==getSeatIndex())
            {
                if (appandBetText!=null)
                {
                  appandBetText.text=  GameUnitConversion.getScoreString(PokerAppandBetDataCenter.instance.getData(seatIndex));

                }
                if (appandBetTag!=null)
                {
                    appandBetTag.showTag(PokerAppandBetDataCenter.instance.getData(seatIndex));
                }
            }
        
        }

        protected override void updateShow(MsgTableInfo tableInfo, int seatIndex)
        {
            base.updateShow(tableInfo,seatIndex);

            if (betText!=null)
            {
                // Bets are looked up by the table's room id and by the seat index passed to this
                // update.
                betText.text = GameUnitConversion.getMoneyString(PokerBetDataCenter.instance.getSeatBets(tableInfo.roomID, seatIndex));
            }

            if (appandBetText != null)
            {
                appandBetText.text = GameUnitConversion.getMoneyString(PokerAppandBetDataCenter.instance.getData(seatIndex));
            }

            if (appandBetTag != null)
            {
                appandBetTag.showTag(PokerAppandBetDataCenter.instance.getData(seatIndex));
            }
        }

    }
}
