using com.priravo.game.poker.core;

namespace com.priravo.game.poker.thirtween.core
{
	/// <summary>
	/// 13-water card order: 2 lowest, A highest, ascending by default.
	/// </summary>
	public class ThirtweenSorter : PokerSort
	{
		public static ThirtweenSorter instance = new ThirtweenSorter(2, true);

		public ThirtweenSorter(short minPoker, bool desc) : base(minPoker, desc)
		{
		}
	}
}
