/*
 * Hu checker getter that always returns the shared MajiangPinHuChecker instance.
 */
using com.priravo.game.poker.core;
using com.priravo.game.poker.majiang;

namespace com.priravo.game.ui
{
	//胡牌检查器
	public class HongZhongHuChecker: AbstractHuCheckerGetter
	{
		public HongZhongHuChecker():base()
		{
		}
		
		public override AbstractPokerTypeChecker getChecker(){
			return MajiangPinHuChecker.instance;
		}
	}
}
