/*
 * Ranks cards by style and value. Value-1 cards, plus the style-3 cards picked by
 * GanShuMajiangConfig.ConfigFilter31, go into a low band of powers, apart from all other cards.
 */
using com.priravo.game.poker.core;

namespace com.priravo.game.majiang.gs
{
	public class GanShuMajiangSorter :MajiangSort
	{
		


		public GanShuMajiangSorter (short minPoker, bool desc):base(minPoker,desc)
		{
		}
		
		public override int getPokerPower (short poker)
		{
			//空值的default情况处理
			if(poker==0){
				return -1;
			}
			short i=Poker.getPokerValue(poker);
			short j=Poker.getPokerStyle(poker);
			bool needGSProcess=false;
			// Filter 1 picks style-3 values below 5, filter 2 picks those above 4, and any other
			// filter value picks all of style 3.
			if(j==3){
				if(GanShuMajiangConfig.ConfigFilter31==1){
					needGSProcess= i<5;
				}else if(GanShuMajiangConfig.ConfigFilter31==2){
					needGSProcess= i>4;
				}else{
					needGSProcess=true;
				}
			}else if(i==1){
				needGSProcess=true;
			}
			if(needGSProcess){
				// With minPoker 1, style 3 value 5 gives 340 here, while unprocessed style 0 value
				// 2 gives 1000 below; values under minPoker wrap by adding 9.
				if (i >= minPoker) {
					return j * 100 + (i - minPoker) * 10;
				} else {
					return j * 100 + (i + 9 - minPoker) * 10;
				}			
			}else{
				if (i >= minPoker) {
					return j * 10000 + (i - minPoker) * 1000;
				} else {
					return j * 10000 + (i + 9 - minPoker) * 1000;
				}
			}
		}
	}
}
