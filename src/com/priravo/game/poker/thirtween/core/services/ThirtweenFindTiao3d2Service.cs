/*
 * Hint service with behaviour taken whole from ThirtweenFindTypeService's search and cycling.
 */
namespace com.priravo.game.poker.thirtween.core.services{
	/// <summary>
	/// 三条带对(葫芦)
	/// </summary>
	public class ThirtweenFindTiao3d2Service:ThirtweenFindTypeService
	{
		public ThirtweenFindTiao3d2Service(int type) : base(type)
		{
		}
	}
}
