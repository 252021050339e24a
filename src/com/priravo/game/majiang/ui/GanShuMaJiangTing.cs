/*
 * Ting controller that finds candidate discards through MajiangGanShuDaTingChecker, ordered with
 * the shared MajiangSort.majiangSorter.
 */
using UnityEngine;
using com.priravo.game.majiang.ui;
using com.priravo.game.poker.core;
using com.priravo.game.poker.majiang;

namespace com.priravo.game.majiang.ui
{
	public class GanShuMaJiangTing :UIMajiangTingControlerHandPoker
	{

		public GanShuMaJiangTing()
		{

		}
		
		protected override PokerType[] getDaTingPokers (short[] myPokers)
		{
			return MajiangGanShuDaTingChecker.instance.check(myPokers,MajiangSort.majiangSorter);
		}
	}

}
