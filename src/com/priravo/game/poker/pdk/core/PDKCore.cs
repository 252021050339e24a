/*
 * Helpers for PDK hints and logging. One picks the group of cards that share a value; the other
 * finds the key card of a played type.
 */
using com.priravo.game.poker.core;

namespace com.priravo.game.poker.pdk.core {
	public class PDKCore {
		public static readonly PDKCore instance = new PDKCore();
		PokerSort sorter = new PDKSorter(true);
		PokerSort sorter1 = new PDKSorter(false);

		/// <summary>
		/// Needs a non-empty array, which it sorts in place. Returns null when the first sorted
		/// card is an xPoker; otherwise returns every card whose value equals that first card's.
		/// </summary>
		public short[] getMinPokers(short[] pokers) {
			Poker.sort(pokers, sorter);

			if (sorter.isXpoker(pokers[0])) {
				return null;
			}

			short[] result = PokerUtils.getSpecifiedPokers(pokers, Poker.getFilters(new short[] { Poker.getPokerValue(pokers[0]) }));

			return result;
		}

		/// <summary>
		/// 获取牌型的最小牌值
		/// </summary>
		public static short getMinPokerCode(short[] pokers, int pokerType) {
			if (pokers == null) {
				return 0;
			}
			// Straights find their starting card through PokerUtils, using group size 2 or 3 for
			// the multi-card straights. Every other type reports the first card in the array.
			switch (pokerType) {
				case PDKPokerType.SHUN:
					return PokerUtils.getShunMinPokerCode(pokers, PDKSorter.sorter3toA);
				case PDKPokerType.SHUN_2:
					return PokerUtils.getShunMulMinPokerCode(pokers, PDKSorter.sorter3toA, 2);
				case PDKPokerType.SHUN_3:
					return PokerUtils.getShunMulMinPokerCode(pokers, PDKSorter.sorter3toA, 3);
				case PDKPokerType.SHUN_3D2:
					return PokerUtils.getShunMulMinPokerCode(pokers, PDKSorter.sorter3toA, 3);

				default:
					return pokers[0];
			}
		}

	}
}
