/*
 * Gives the list sorter base one GanShuMajiangSorter built with minPoker 1 and desc true, returned
 * on each request.
 */
using com.priravo.game.poker;
using com.priravo.game.poker.core;
using com.priravo.game.majiang.gs;

namespace com.priravo.game.majiang.ui
{
	public class GanShuMajiangShowSorter :AbstractPokerListSorter
	{
		private MajiangSort sorter=new GanShuMajiangSorter(1,true);
		public GanShuMajiangShowSorter ()
		{
		}
		public override PokerSort getSorter ()
		{
			return sorter;
		}
	}
}
