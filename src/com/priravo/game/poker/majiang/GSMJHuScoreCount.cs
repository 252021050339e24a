/*
 * Scores a group 1 when its type is HEI_31, HONG_31, ALL_31 or JING258 from GSMajiangType, and 0
 * for any other type or for null.
 */
using com.priravo.game.poker.core;

namespace com.priravo.game.poker.majiang
{
	public class GSMJHuScoreCount:HuScoreCount
	{
		public GSMJHuScoreCount ()
		{
		}
		
		public override int getHuxiByPokerType(PokerType pType)
		{
			if(pType != null)
			{
				int type = pType.type;
				
				if(type == GSMajiangType.HEI_31)
				{
					return 1;
				}
				
				if(type == GSMajiangType.HONG_31)
				{
					return 1;
				}
				
				if(type == GSMajiangType.ALL_31)
				{
					return 1;
				}
				
				if (type == GSMajiangType.JING258)
				{
					return 1;
				}
			}
			return 0;
		}
	}
}
