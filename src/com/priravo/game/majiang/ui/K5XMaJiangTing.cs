/*
 * Supplies the ready-hand discard options by running a MajiangDaTingChecker, built once over a
 * fixed set of candidate tiles, against the player's tiles.
 */
using UnityEngine;
using com.priravo.game.poker.core;
using com.priravo.game.poker;
using com.priravo.game.poker.majiang;

namespace com.priravo.game.majiang.ui
{
	public class K5XMaJiangTing : UIMaJiangLiang
	{

		private MajiangDaTingChecker checker;
		
		private MajiangDaTingChecker getChecker()
		{
			if (checker == null)
			{
				// The candidate set merges two generated groups, the second built with filters
				// from the listed values. Its IDs are reset before the checker wraps
				// MajiangTypeChecker in a filter on types 1024 and 2048.
				short[] tong = Majiang.makeMajiangGroup(1, 9, 0);
				short[] fengs = Majiang.makeMajiangGroup(1, 7, Poker.getFilters(new short[] { 1, 2, 3, 4, 8, 9 }));
				short[] all = PokerUtils.mergePokers(tong, fengs);
				Poker.resetID(all, 200);
				PokerTest.printMajiangs(all);
				checker = new MajiangDaTingChecker(new MJFilterChecker(MajiangTypeChecker.instance, new int[] { 1024, 2048 }), all);
			}
			return checker;
		}
		
		protected override PokerType[] getDaTingPokers(short[] myPokers)
		{
			return getChecker().check(myPokers, MajiangSort.majiangSorter);
		}
	}
}
