/*
 * Ranks cards for MajiangSort, giving only style 3 value 5 a low band of powers (j*100 +
 * offset*10). All other cards use j*10000 + offset*1000, and code 0 ranks -1.
 */
using com.priravo.game.poker.core;

namespace com.priravo.game.majiang.hz
{
	public class HongZhongMajiangSorter :MajiangSort
	{
		public HongZhongMajiangSorter (short minPoker, bool desc):base(minPoker,desc)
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
			bool needHongZhongProcess=false;
			if(j==3 && i==5){
				needHongZhongProcess=true;
			}
			if(needHongZhongProcess){
				// With minPoker 1 this card gets 3*100 + 4*10 = 340, while style 0 value 2 gets
				// 1000 below.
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
