
namespace com.priravo.pdp
{
	/// <summary>
	/// 游戏规则解析器
	/// </summary>
	public abstract class AbstractGameRuleParser:AbstractRoomRuleParser
	{
        /// <summary>
        /// 获取底铸
        /// </summary>
        /// <returns></returns>
        public abstract int getDiZhu();
    }
}
