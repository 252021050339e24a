/*
 * Supplies the ready-hand discard options by running a lazily built MajiangDaTingChecker over one
 * generated tile group against the player's tiles.
 */
using UnityEngine;
using com.priravo.game.poker.core;
using com.priravo.game.poker;
using com.priravo.game.poker.majiang;

namespace com.priravo.game.majiang.ui
{
	public class TDHMaJiangTing : UIMajiangTingControlerHandPoker
	{

		private MajiangDaTingChecker checker;
		
		private MajiangDaTingChecker getChecker()
		{
			if (checker == null)
			{
				// Built once on first use: the group's IDs are reset, then the checker wraps
				// MajiangTypeChecker in a filter on types 1024 and 2048.
				short[] majiangs = Majiang.makeMajiangGroup(1, 0, 0);
				Poker.resetID(majiangs, 200);
				PokerTest.printMajiangs(majiangs);
				checker = new MajiangDaTingChecker(new MJFilterChecker(MajiangTypeChecker.instance, new int[] { 1024, 2048 }), majiangs);
			}
			return checker;
		}
		
		protected override PokerType[] getDaTingPokers(short[] myPokers)
		{
			return getChecker().check(myPokers, MajiangSort.majiangSorter);
		}
	}
}
