/*
 * Rejects a play whose pokers match a type 33 or 34 combination already held by any of the first
 * seatTotal seats; otherwise it defers to the base check.
 */
using UnityEngine;

namespace com.priravo.game.poker.zipai
{
	public class ZipaiCheckChuPai : ChuPaiChecker
	{
		[SerializeField]
		private int seatTotal = 4;

		public override bool check(short[] pokers){
			for (int seat = 0; seat < seatTotal; seat++) {
				// Seats with no recorded types are skipped, and matching uses
				// PokerUtils.contianerSame with ZipaiSort.ZipaiSorter.
				com.priravo.game.poker.core.PokerType[] seatTypes = PokerCominationData.instance.getSeatPokerTypes (seat);
				if (seatTypes == null) {
					continue;
				}
				foreach (com.priravo.game.poker.core.PokerType pokerType in seatTypes) {
					if (pokerType.type == 34 || pokerType.type == 33) {
						if (pokerType.pokers != null && com.priravo.game.poker.core.PokerUtils.contianerSame (pokerType.pokers, pokers, ZipaiSort.ZipaiSorter)) {
							return false;
						}
					}
				}
			}
			return base.check (pokers);
		}
	}
}
