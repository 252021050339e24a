/*
 * Reward source module codes, of type short to match MsgReward.fromMoudle.
 */
namespace com.priravo.game.reward
{
    public class RewardMoudleType
    {
        /// <summary>
        /// 登陆奖励
        /// </summary>
        public const short LOGIN_DAY = 100;
    }
}
