/*
 * Status layer that marks a card with an arrow for the seat that played it. It listens to
 * PokerStatDataCenter's seat-play store, reads the seat index stored for a card code, and converts
 * it to a display index relative to the local player's seat. Only the tag whose value equals that
 * display index is shown; the others go back to the pool. Arrow instances come from a pool array
 * chosen by the cell's orientation and indexed by display seat.
 */
using com.priravo.utils;
using UnityEngine;

namespace com.priravo.game.poker
{
    /// <summary>
    /// 方向箭头状态层
    /// </summary>
    public class PokerCellSeatArrowLayer : AbstractPokerCellStatTagLayer
    {
        /// <summary>
        /// 设定数据事件
        /// </summary>
        /// <param name="b"></param>
        protected override void setEvent(bool b)
        {
            // true subscribes to the store's change and remove events, and false unsubscribes
            // them.
            if (b)
            {
                PokerStatDataCenter.pokerSeatChupaiDic.onDataChange += this.onDataChange;
                PokerStatDataCenter.pokerSeatChupaiDic.onDataRemove += this.onDataRemove;
            }
            else
            {
                PokerStatDataCenter.pokerSeatChupaiDic.onDataChange -= this.onDataChange;
                PokerStatDataCenter.pokerSeatChupaiDic.onDataRemove -= this.onDataRemove;
            }
        }

        /// <summary>
        /// 获得状态值
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        protected override int statBit(int code)
        {
            // The stored value here is a seat index and is used as a whole number, not tested bit
            // by bit.
            return PokerStatDataCenter.pokerSeatChupaiDic.getData(code);
        }

        /// <summary>
        /// 添加箭头
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="showTableSeatIndex"></param>
        /// <param name="tagName"></param>
        protected override void addFlag(AbstractPokerCell cell, int showTableSeatIndex, string tagName)
        {
            if (cell != null)
            {
                // Orientations 0 to 3 pick one of four pool arrays. Any other value leaves pools
                // null, and nothing is added.
                int orientation = cell.statLayerOrientation;
                InstancePool[] pools = null;

                switch (orientation)
                {
                    case 0:
                        pools = this.pool_0;
                        break;
                    case 1:
                        pools = this.pool_1;
                        break;
                    case 2:
                        pools = this.pool_2;
                        break;
                    case 3:
                        pools = this.pool_3;
                        break;
                }

                // The array is indexed by display seat, so each orientation's array needs one pool
                // per display seat.
                if (pools != null && pools.Length > showTableSeatIndex)
                {
					InstancePoolChild instance = pools[showTableSeatIndex].getInstance();

                    if (instance != null)
                    {
                        // Parented under the cell's stat container and named after the tag, so
                        // update can find the arrow again by name.
                        instance.transform.SetParent(cell.getStatContianer());
                        instance.transform.name = tagName;
                        instance.reset();
                    }
                }
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="addMode"></param>
        protected override void update(AbstractPokerCell cell, bool addMode, short code)
        {
            Transform flagContianer = cell.getStatContianer();
            int index = 0;
            int length = this.tags.Length;
            // An arrow is shown only when this code has an entry in the store; otherwise every
            // arrow is removed, even in add mode.
            bool hasChuPai = PokerStatDataCenter.pokerSeatChupaiDic.hasData(code);
            int seatIndex = this.statBit(code);
            // The stored seat is converted relative to the local seat, using the seat total from
            // GameTable.
            int showTableSeatIndex = SeatUtils.getDisplayIndexBySeatIndex(seatIndex, GameTable.instance.getMySeatIndex(), GameTable.instance.getSeatTotal());
            
            for (; index < length; ++index)
            {
                string tagName = this.names[index];
                Transform prevTag = flagContianer.FindChild(tagName);

                // For each tag: a matching tag that is missing is added, a non-matching tag that
                // exists is returned to the pool, and a matching tag that already exists is left
                // alone, so no duplicate appears.
                if (addMode && hasChuPai)
                {
                    if (showTableSeatIndex == this.tags[index])
                    {
                        if (prevTag == null)
                        {
                            this.addFlag(cell, showTableSeatIndex, tagName);
                        }
                    }
                    else if (prevTag != null)
                    {
                        this.backPool(prevTag);
                    }
                }
                else if (prevTag != null)
                {
                    // Remove mode, or a card with no entry, clears every arrow tag.
                    this.backPool(prevTag);
                }
            }
        }
    }
}
