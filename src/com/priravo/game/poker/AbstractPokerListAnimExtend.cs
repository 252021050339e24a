using UnityEngine;

namespace com.priravo.game.poker
{
    /// <summary>
    /// 扑克列表动画扩展
    /// </summary>
    public abstract class AbstractPokerListAnimExtend : MonoBehaviour, IPokerListAnimExtend
    {
        /// <summary>
        /// 在设置扑克之前调用
        /// </summary>
        /// <param name="pokers"></param>
        public abstract void onSetPokersBefore(short[] pokers, short[] oldPokers);

        /// <summary>
        /// 在设置扑克之后调用
        /// </summary>
        /// <param name="pokers"></param>
        public abstract void onSetPokersLater(short[] pokers);

        /// <summary>
        /// 当设置扑克的时候被调用
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="rt"></param>
        /// <param name="foceFly"></param>
        public abstract void onSetCellLocation(AbstractPokerCell cell, RectTransform rt, bool foceFly);

        /// <summary>
        /// 清理状态的时候调用
        /// 一般是清除回收，或者设置为空牌
        /// </summary>
        public abstract void onClear();
    }
}
