/*
 * Keeps the inherited stataticsItem pointed at this seat's index. The index is set once on init
 * and again on every table update, so the item follows seat changes.
 */
using UnityEngine;
using com.priravo.game.poker.ui;
using com.priravo.room.message;

namespace com.priravo.game.ui
{
    /// <summary>
    /// 只支持全局平台战绩的座位类
    /// </summary>
    public class UIGameSeatStatatics : UITimerSeat
    {

        protected override void onInit()
        {
            base.onInit();

            if (stataticsItem != null)
            {
                stataticsItem.setSeatIndex(getSeatIndex());
            }

        }

        protected override void updateShow(MsgTableInfo tableInfo,int seatIndex)
        {
            base.updateShow(tableInfo,seatIndex);

            if (stataticsItem != null)
            {
                stataticsItem.setSeatIndex(getSeatIndex());
            }
        }

    }
}
