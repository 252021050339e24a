/*
 * Orders PDK cards by mapping each card value to a rank index, with xPoker cards given one fixed
 * rank. The two shared instances differ only in the direction flag. Every instance reads the one
 * static xPoker array, which GamePdk sets.
 */
namespace com.priravo.game.poker.core {
		public class PDKSorter : PokerSort {
		public static readonly PDKSorter sorter3toA = new PDKSorter(true);
		public static readonly PDKSorter sorterAto3 = new PDKSorter(false);
		public PDKSorter(bool desc)
			: base(3, desc) {

		}

		public override int getPokerPower(short poker) {
			if (poker == 0) {
				return -1;
			}
			return getPokerIndex(poker);
		}

		public static short[] xPoker = null;

		/// <summary>
		/// Example, if minPoker is 3: value 3 maps to 0, 13 to 10, 1 to 11, 2 to 63 and 14 to 114.
		/// Any xPoker card maps to 113 whatever its value.
		/// </summary>
		public override int getPokerIndex(short poker) {
			short val = Poker.getPokerValue(poker);
			if (isXpoker(poker)) {
				return 113;
			} else if (val >= 14) {
				return val + 100;
			} else if (val == 2) {
				return 63;
			} else if (val >= minPoker) {
				return val - minPoker;
			} else {
				return val + 13 - minPoker;
			}
		}


		public override short[] getPokerX() {

			return xPoker;
		}

		public override int getShunEndIndex() {
			return base.getShunEndIndex();
		}

		public override int getShunStartIndex() {
			return base.getShunStartIndex();
		}
	}
}
