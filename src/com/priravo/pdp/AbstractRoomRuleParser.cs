
namespace com.priravo.pdp
{
	/// <summary>
	/// 房间规则解析器
	/// </summary>
	public abstract class AbstractRoomRuleParser:AbstractProtocalDataParser
	{
		/// <summary>
		/// 获取最小金额
		/// <para>使用时，请先预加载此类，静态方法获取预加载数值</para>
		/// </summary>
		/// <returns></returns>
		public abstract int getMinMoney();
    }
}
