/*
 * Hint service whose finding and cycling all come from ThirtweenFindTypeService.
 */
namespace com.priravo.game.poker.thirtween.core.services{
	/// <summary>
	/// 对子 1对+1张
	/// </summary>
	public class ThirtweenFindDui1d1Service:ThirtweenFindTypeService
	{
		public ThirtweenFindDui1d1Service(int type) : base(type)
		{
		}
	}
}
