/*
 * Process-wide store of MsgReward records, reached through its static instance.
 */
using com.priravo.utils;
namespace com.priravo.game.reward
{
    public class RewardDataCenter:DataCenter<MsgReward>
    {
        public static RewardDataCenter instance = new RewardDataCenter();
    }
}
