/*
 * Hint service with no behaviour beyond ThirtweenFindTypeService's search and cycling.
 */
namespace com.priravo.game.poker.thirtween.core.services{
	/// <summary>
	/// 1对+3张
	/// </summary>
	public class ThirtweenFindDui1d3Service:ThirtweenFindTypeService
	{
		public ThirtweenFindDui1d3Service(int type) : base(type)
		{
		}
	}
}
