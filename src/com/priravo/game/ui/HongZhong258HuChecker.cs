/*
 * Hu checker getter that always returns the shared MajiangPinHu258Checker instance.
 */
using com.priravo.game.poker.core;
using com.priravo.game.poker.majiang;

namespace com.priravo.game.ui
{
	public class HongZhong258HuChecker:AbstractHuCheckerGetter
	{
		//胡牌检查器
		//258筛选器
		public HongZhong258HuChecker():base()
		{
		}
		
		public override AbstractPokerTypeChecker getChecker(){
			return MajiangPinHu258Checker.instance;
		}
	}
}
