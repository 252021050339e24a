/*
 * Hint service whose search and cycling are inherited unchanged from ThirtweenFindTypeService.
 */
namespace com.priravo.game.poker.thirtween.core.services{
	/// <summary>
	/// 三条
	/// </summary>
	public class ThirtweenFindTiao3Service:ThirtweenFindTypeService
	{
		public ThirtweenFindTiao3Service(int type) : base(type)
		{
		}
	}
}
