namespace com.priravo.game.poker.majiang {
	using AbstractPokerTypeChecker = com.priravo.game.poker.core.AbstractPokerTypeChecker;
	using HuPaiCheckerUtils = com.priravo.game.poker.core.HuPaiCheckerUtils;
	using Majiang = com.priravo.game.poker.core.Majiang;
	using PokerSort = com.priravo.game.poker.core.PokerSort;


	/// <summary>
	/// 声口计算工具类
	/// </summary>
	public class MajiangHuPaiCheckerUtils : HuPaiCheckerUtils
	{

		/// <summary>
		/// 计算条万饼牌型
		/// </summary>
		/// <param name="handPokers"> </param>
		/// <param name="checker"> </param>
		/// <param name="ps"> </param>
		/// <returns> </returns>
		public static short[] getMajiangHuPaiPokers(short[] handPokers, AbstractPokerTypeChecker checker, PokerSort ps)
		{
			// Candidates come from makeMajiangPokers1(0, 0). Every candidate the checker accepts
			// with handPokers is returned.
			short[] majiangs = Majiang.makeMajiangPokers1(0, 0);
			return getHupaiPokers(handPokers, majiangs, checker, ps);
		}

		/// <summary>
		/// 计算无字牌牌型
		/// </summary>
		/// <param name="handPokers"> </param>
		/// <param name="checker"> </param>
		/// <param name="ps"> </param>
		/// <returns> </returns>
		public static short[] getMajiangHuPaiPokersNoFeng(short[] handPokers, AbstractPokerTypeChecker checker, PokerSort ps)
		{
			short[] majiangs = Majiang.makeMajiangGroup(Majiang.MAJIANG_WAN, Majiang.MAJIANG_DONG, 0);
			return getHupaiPokers(handPokers, majiangs, checker, ps);
		}
	}

}
