namespace com.priravo.game.poker.core
{
    /// <summary>
    /// 每种牌的组合
    /// </summary>
    public class PokerType
    {
        public int id; //本身需要的唯一id
        /// <summary>
        /// Treated as a bit mask by PokerTypeUtils.compare and getMergeTypes.
        /// </summary>
        public int type; //牌类型
        public short[] pokers; //牌编码列表
    }
}
