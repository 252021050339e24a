/*
 * Base component whose getSorter lets a subclass supply a PokerSort. By default it supplies none.
 */
using com.priravo.game.poker.core;
using UnityEngine;

namespace com.priravo.game.poker
{
    /// <summary>
    /// 抽象扑克列表排序器
    /// </summary>
    public abstract class AbstractPokerListSorter : MonoBehaviour
    {
        /// <summary>
        /// 获得排序器
        /// </summary>
        /// <returns></returns>
        public virtual PokerSort getSorter()
        {
            // Null means the row has no sorter.
            return null;
        }
    }
}
