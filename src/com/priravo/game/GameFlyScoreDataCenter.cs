/*
 * Keeps the received fly-score messages keyed by their id through the DataCenter base, and tells a
 * listener which seat a changed entry belongs to.
 */
using UnityEngine;
using com.priravo.utils;
using com.priravo.game.message;

namespace com.priravo.game
{
    /// <summary>
    /// 数据中心, 存储筹码飞行数据,是 flyScore 的数据映射
    /// </summary>
    public class GameFlyScoreDataCenter : DataCenter<MsgGameFlyScore>
    {
        /// <summary>
        /// Called with the message's seatIndex, then its id; when left null, entries are still
        /// stored but nobody is told.
        /// </summary>
        public OnInt2Event onSeatDataAdd;

        public static GameFlyScoreDataCenter instance = new GameFlyScoreDataCenter();

        public void addData(MsgGameFlyScore msg)
        {
            // A null message is dropped instead of being stored.
            if (msg != null)
            {
                addData(msg.id, msg);
            }
        }

        protected override void _onDataChange(int id)
        {
            base._onDataChange(id);
            // The entry is looked up again by id; if none is stored, the listener is not called.
            MsgGameFlyScore msg = getData(id);
            if (msg != null && onSeatDataAdd != null)
            {
                onSeatDataAdd(msg.seatIndex, msg.id);
            }
        }
    }
}
