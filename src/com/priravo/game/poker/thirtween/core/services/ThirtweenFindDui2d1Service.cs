/*
 * Hint service relying entirely on ThirtweenFindTypeService for finding combinations.
 */
namespace com.priravo.game.poker.thirtween.core.services{
	/// <summary>
	/// 2对+1张
	/// </summary>
	public class ThirtweenFindDui2d1Service:ThirtweenFindTypeService
	{
		public ThirtweenFindDui2d1Service(int type) : base(type)
		{
		}
	}
}
