/*
 * Orders Dou Dizhu cards for the shared sort and run code. getPokerIndex turns a card into a rank
 * key, and the static xPoker list, null until assigned, serves both shared sorters.
 */
namespace com.priravo.game.poker.core
{
	/// <summary>
	/// 斗地主排序算法
	/// 2、大王、小王不能形成顺子，对顺，三顺
	/// </summary>
	public class DDZSorter : PokerSort
	{
		public static short[] xPoker = null;//初始的X牌列表
		public static readonly DDZSorter sorter3toA = new DDZSorter(true);
		public static readonly DDZSorter sorterAto3 = new DDZSorter(false);

		public DDZSorter(bool desc) : base(3, desc) { }

		public override int getPokerPower(short poker)
		{
			if (poker == 0)
			{
				return -1;
			}
			return this.getPokerIndex(poker);
		}

		/// <summary>
		/// X cards are checked before value, so they always get 113. For a minPoker of 3: values
		/// 3–13 give 0–10, 1 gives 11, 2 gives 63, and 14 and 15 give 114 and 115.
		/// </summary>
		public override int getPokerIndex(short poker)
		{
			short value = Poker.getPokerValue(poker);
			if (isXpoker(poker))
			{
				return 101 + 12;
			}
			if (value >= 14)
			{
				return value + 100;
			}
			if (value == 2)
			{
				return 63;
			}
			if (value >= minPoker)
			{
				return value - minPoker;
			}
			else
			{
				return value + 13 - minPoker;
			}
		}

		public override short[] getPokerX()
		{
			return xPoker;
		}

		public override int getShunEndIndex()
		{
			return base.getShunEndIndex();
		}

		public override int getShunStartIndex()
		{
			return base.getShunStartIndex();
		}
	}
}
