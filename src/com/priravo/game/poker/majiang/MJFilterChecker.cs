/*
 * Wraps another checker together with a list of type ids passed to AbstractCheckerFilter.
 * Comparisons are handed to the wrapped checker, while getMinPokerCode always returns 0.
 */
namespace com.priravo.game.poker.majiang {
	using AbstractCheckerFilter = com.priravo.game.poker.core.AbstractCheckerFilter;
	using AbstractPokerTypeChecker = com.priravo.game.poker.core.AbstractPokerTypeChecker;
	using IPokerAccount = com.priravo.game.poker.core.IPokerAccount;
	using PokerType = com.priravo.game.poker.core.PokerType;

	public class MJFilterChecker : AbstractCheckerFilter
	{
		public MJFilterChecker(AbstractPokerTypeChecker socChecker, int[] checkTypes) : base(socChecker, checkTypes)
		{
		}

		protected override short getMinPokerCode(short[] pokers, int pokerType, IPokerAccount ps)
		{
			return 0;
		}

		public override int pk(PokerType p1, PokerType p2, IPokerAccount ps)
		{
			return socChecker.pk(p1, p2, ps);
		}
	}

}
