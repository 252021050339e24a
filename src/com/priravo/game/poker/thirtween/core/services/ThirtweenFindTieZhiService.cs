/*
 * Hint service that only passes its type to ThirtweenFindTypeService.
 */
namespace com.priravo.game.poker.thirtween.core.services{
	/// <summary>
	/// 铁支
	/// </summary>
	public class ThirtweenFindTieZhiService:ThirtweenFindTypeService
	{
		public ThirtweenFindTieZhiService(int type) : base(type)
		{
		}
	}
}
