/*
 * Scores hu-xi as the sum of fixed points for each card group; a null list scores 0.
 */
using com.priravo.game.poker.core;

namespace com.priravo.game.poker.zipai
{
	/**
	 * 计算胡息
	 */
	public class ZipaiHuXiCount
	{
		public ZipaiHuXiCount()
		{
		}
		
		public int getHuxi( PokerType[] pTypes ){
			if(pTypes == null)
				return 0;
			int i=0;
			int len=pTypes.Length;
			int total=0;
			for(;i<len;i++){
				total+=getHuxiByPokerType(pTypes[i]);
			}
			return total;
		}
		
		public virtual int getHuxiByPokerType( PokerType pType ){
			if(pType != null){
				// Bit 1024 is cleared first, so 1152 (1024 | 128) scores like 128. For example, a
				// type-128 group whose first card is big style scores 9, and a small one scores 6.
				int pt = pType.type & (~1024);
				switch(pt){
					case 129:
						if(getPokerTypeStyle(pType) == Zipai.STYLE_BIG)
							return 12;
						else
							return 9;
					
					case 128:
						if(getPokerTypeStyle(pType) == Zipai.STYLE_BIG)
							return 9;
						else
							return 6;
					
					case 32:
						if(getPokerTypeStyle(pType) == Zipai.STYLE_BIG)
							return 3;
						else
							return 1;
					case 33:
					case 34:
					case 35:
						if(getPokerTypeStyle(pType) == Zipai.STYLE_BIG)
							return 6;
						else
							return 3;
					
					case 513:
					case 515:
						return 3;
					case 514:
					case 516:
						return 6;
				}
			}
			// A null group, or any type not listed above, scores 0.
			return 0;
		}
		
		private short getPokerTypeStyle( PokerType pType ){
			short maxCode = pType.pokers[0];
			return Poker.getPokerStyle(maxCode);
		}
	}
}
