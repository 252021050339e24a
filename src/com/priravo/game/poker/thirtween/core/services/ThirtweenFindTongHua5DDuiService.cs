/*
 * Hint service adding no logic to ThirtweenFindTypeService's search and cycling.
 */
namespace com.priravo.game.poker.thirtween.core.services{
	/// <summary>
	/// 同花2对
	/// </summary>
	public class ThirtweenFindTongHua5DDuiService:ThirtweenFindTypeService
	{
		public ThirtweenFindTongHua5DDuiService(int type) : base(type)
		{
		}
	}
}
