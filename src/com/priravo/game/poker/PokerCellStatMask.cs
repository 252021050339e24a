using UnityEngine;

namespace com.priravo.game.poker
{
    /// <summary>
    /// Layer bits matched against AbstractPokerCell.statLayerMask; each constant is a separate
    /// power of two so they can be combined.
    /// </summary>
    public class PokerCellStatMask
    {
        /// <summary>
        /// 牌标识 层码 - 出牌
        /// </summary>
        public const int CHU_PAI = 1;//1 0001 => 2^0
        /// <summary>
        /// 牌标识 层码 - 座位箭头
        /// </summary>
        public const int SEAT_ARROW = 2;//2 0010 => 2^1
        /// <summary>
        /// 牌标识 层码 - 标识
        /// </summary>
        public const int TAG = 4;//4 0100 => 2^2
    }
}
