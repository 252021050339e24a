/*
 * Hint service; its type and all behaviour come from ThirtweenFindTypeService.
 */
namespace com.priravo.game.poker.thirtween.core.services{
	/// <summary>
	/// 葫芦
	/// </summary>
	public class ThirtweenFindHuLuService:ThirtweenFindTypeService
	{
		public ThirtweenFindHuLuService(int type) : base(type)
		{
		}
	}
}
