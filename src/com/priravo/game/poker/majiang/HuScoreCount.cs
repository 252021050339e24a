/*
 * Sums per-type hu scores for a list of hand types. The base per-type score is 0, so scores differ
 * only in subclasses that override getHuxiByPokerType.
 */
namespace com.priravo.game.poker.majiang {
    using PokerType = com.priravo.game.poker.core.PokerType;

	//胡分计算器，根据不同麻将的计分方式不能
	public class HuScoreCount
	{
		//根据胡牌组合计算胡分
		public int getHuxi(PokerType[] pTypes)
		{
			if (pTypes == null)
			{
				return 0;
			}
			int i = 0;
			int n = pTypes.Length;
			int res = 0;
			for (; i < n; i++)
			{
				res += this.getHuxiByPokerType(pTypes[i]);
			}
			return res;
		}

		//检查单个牌类型的胡分

		public virtual int getHuxiByPokerType(PokerType pType)
		{
			return 0;
		}
	}

}
