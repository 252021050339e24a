/*
 * Hint service relying fully on ThirtweenFindTypeService for finding and cycling.
 */
namespace com.priravo.game.poker.thirtween.core.services{
	/// <summary>
	/// 同花1对
	/// </summary>
	public class ThirtweenFindTongHua5DuiService:ThirtweenFindTypeService
	{
		public ThirtweenFindTongHua5DuiService(int type) : base(type)
		{
		}
	}
}
