/*
 * Supplies the ready-hand discard options by passing the player's tiles, sorted with
 * majiangSorter, to the shared MajiangKDDDaTingChecker instance.
 */
using UnityEngine;
using com.priravo.game.poker.core;
using com.priravo.game.poker;
using com.priravo.game.poker.majiang;

namespace com.priravo.game.majiang.ui
{
	public class KDDMaJiangTing : UIMajiangTingControlerHandPoker
	{
		protected override PokerType[] getDaTingPokers(short[] myPokers)
		{
			return MajiangKDDDaTingChecker.instance.check(myPokers, MajiangSort.majiangSorter);
		}
	}
}
