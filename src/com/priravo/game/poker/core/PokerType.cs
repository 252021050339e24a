namespace com.priravo.game.poker.core
{
    /// <summary>
    /// 每种牌的组合
    /// </summary>
    public class PokerType
    {
        // Majiang hand and set types, as the checkers register them.
        public const int POKER_NUM_LE2_SAME = 16;
        public const int POKER_NUM_GE3_SAME = 32;
        public const int POKER_TYPE_SHUN_FIXED_LENTH = 64;
        public const int MJ_TYPE_DATING = 514;
        public const int POKER_TYPE_HU = 1024;
        public const int POKER_TYPE_NET_RED = 2048;
        public int id; //本身需要的唯一id
        /// <summary>
        /// Treated as a bit mask by PokerTypeUtils.compare and getMergeTypes.
        /// </summary>
        public int type; //牌类型
        public short[] pokers; //牌编码列表
    }
}
