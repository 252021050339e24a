/*
 * Gives the list sorter base one HongZhongMajiangSorter built with minPoker 1 and desc true,
 * returned on each request.
 */
using com.priravo.game.poker;
using com.priravo.game.poker.core;

namespace com.priravo.game.majiang.ui
{
	public class HongZhongMajiangShowSorter :AbstractPokerListSorter
	{
		private MajiangSort sorter=new com.priravo.game.majiang.hz.HongZhongMajiangSorter(1,true);
		public HongZhongMajiangShowSorter ()
		{
		}
		public override PokerSort getSorter ()
		{
			return sorter;
		}
	}
}
