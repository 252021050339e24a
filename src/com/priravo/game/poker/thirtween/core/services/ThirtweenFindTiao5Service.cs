/*
 * Hint service; finding and cycling are ThirtweenFindTypeService's, with no overrides.
 */
namespace com.priravo.game.poker.thirtween.core.services{
	/// <summary>
	/// 五条
	/// </summary>
	public class ThirtweenFindTiao5Service:ThirtweenFindTypeService
	{
		public ThirtweenFindTiao5Service(int type) : base(type)
		{
		}
	}
}
