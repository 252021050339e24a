/*
 * Status layer that shows one tag for each state flag set on a card. It reads a bit mask per card
 * code from PokerStatDataCenter's stat store. Tags are matched by name to children of the cell's
 * stat container, so update adds the missing ones and returns stale ones to their pool. Instances
 * come from a pool array chosen by the cell's orientation and indexed by tag position.
 */
using com.priravo.utils;
using UnityEngine;

namespace com.priravo.game.poker
{
    /// <summary>
    /// 状态层
    /// </summary>
    public class PokerCellStatLayer : AbstractPokerCellStatTagLayer
    {
        /// <summary>
        /// 设定事件
        /// </summary>
        /// <param name="b"></param>
        protected override void setEvent(bool b)
        {
            if (b)
            {
                PokerStatDataCenter.pokerStatDic.onDataChange += this.onDataChange;
                PokerStatDataCenter.pokerStatDic.onDataRemove += this.onDataRemove;
            }
            else
            {
                PokerStatDataCenter.pokerStatDic.onDataChange -= this.onDataChange;
                PokerStatDataCenter.pokerStatDic.onDataRemove -= this.onDataRemove;
            }
        }

        /// <summary>
        /// 获得存储器的值
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        protected override int statBit(int code)
        {
            // Returns the stored bit mask of states for the code.
            return PokerStatDataCenter.pokerStatDic.getData(code);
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
            int stat = this.statBit(code);

            for (; index < length; ++index)
            {
                string tagName = this.names[index];
                Transform prevTag = flagContianer.FindChild(tagName);

                if (addMode)
                {
                    // Every bit of the tag must be set. Example: stat 0b0110 shows tag 0b0100, but
                    // not tag 0b1100, whose 0b1000 bit is missing. A tag of 0 always matches.
                    if ((stat & this.tags[index]) == this.tags[index])
                    {
                        if (prevTag == null)
                        {
                            // Passes the tag's position, so these pools are indexed by tag. The
                            // arrow layer indexes its pools by seat instead.
                            this.addFlag(cell, index, tagName);
                        }
                    }
                    else if (prevTag != null)
                    {
                        this.backPool(prevTag);
                    }
                }
                else if (prevTag != null)
                {
                    // Remove mode clears every tag from the cell.
                    this.backPool(prevTag);
                }
            }
        }

        /// <summary>
        /// 添加标记
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="tagIndex"></param>
        /// <param name="tagName"></param>
        protected override void addFlag(AbstractPokerCell cell, int tagIndex, string tagName)
        {
            if (cell != null)
            {
                int orientation = cell.statLayerOrientation;
                InstancePool[] pools = null;

                // Orientations 0 to 3 pick a pool array. Any other value leaves pools null, and no
                // tag is added.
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

                if (pools != null && pools.Length > tagIndex)
                {
                    if (pools[tagIndex] == null)
                    {
                        // Logs the empty pool slot for diagnosis.
                        GLog.log(">>> pools[tagIndex] == null");
                    }

                    InstancePoolChild instance = pools[tagIndex].getInstance();

                    if (instance != null)
                    {
                        // Parented under the stat container and named after the tag so that update
                        // can find it by name later.
                        instance.transform.SetParent(cell.getStatContianer());
                        instance.transform.name = tagName;
                        instance.reset();
                    }
                }
            }
        }
    }
}
