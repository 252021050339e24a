/*
 * Generates the card codes of a zipai set with two styles of ten values each, repeated num times.
 * It also formats a single code as a readable name.
 */
using com.priravo.game.poker.core;

namespace com.priravo.game.poker.zipai
{
	/**
	 * 纸牌
	 */
	public class Zipai : Poker
	{
		
		/**
		 * 总牌数
		 */
		private const int PICE_TOTAL = 10;
		
		/**
		 * 花色数
		 */
		private const int STYLE_TOTLE = 2;
		/**
		 * 小牌标志
		 */
		public const short STYLE_SMALL = 0;
		/**
		 * 大牌标志
		 */
		public const short STYLE_BIG = 1;

		public Zipai()
		{
		}

		/**
		 * ignoreStyle 需忽略的花色标志位
		 * ignoreFilter 需忽略牌类型，如jqk
		 **/
		public static short[] makeZipai( int num , int ignoreStyles , int numIgnoreFilter){
			// Example: num = 1 with nothing ignored gives 2 * 10 * 1 = 20 cards; ignoreStyles = 2
			// (style 1) removes 10 of them and leaves styleNum at 1.
			int total = STYLE_TOTLE * PICE_TOTAL * num;
			int styleNum = STYLE_TOTLE;
			
			for (short i = 0; i <= STYLE_TOTLE; i++) 
			{
				if( (ignoreStyles & (1 << i)) > 0){
					total -= PICE_TOTAL * num;
					styleNum --;
				}
			}
			
			// This loop starts at value 1, as the fill loop below does, so total and the fill
			// agree.
			for (short i = 1; i <= PICE_TOTAL; i++) 
			{
				if((numIgnoreFilter & Poker.getFilterValue(i)) != 0){
					total -= num * (styleNum * 1);
				}
			}
			
			// When every style or value is filtered out, no array is built and null is returned.
			if(total == 0){
				return null;
			}
			
			short[] vec = new short[total];
			short id = 0;
			for (int count = 0 ; count < num ; count++ ) {
				for (short style = 0; style < STYLE_TOTLE; style++) 
				{
					if((ignoreStyles & (1 << style))== 0){
						for (short value = 1; value <= PICE_TOTAL; value++) {
							if((numIgnoreFilter & Poker.getFilterValue(value))== 0){
								// id is both the write position and the id packed into the code,
								// so ids run from 0 to total - 1, ordered by copy, then style,
								// then value.
								vec[id] = Poker.getPokerCode(value,style, id);
								id ++;
							}
						}
					}
				}
			}
			
			return vec;
		}

		/**
		 * 获取纸牌的中文名称
		 */
		public static string getZhipaiName( short code ){
			string styleZh = "";
			switch(getPokerStyle(code)){
				case STYLE_SMALL:
					styleZh = "小";break;
				case STYLE_BIG:
					styleZh = "大";break;
			}
			
			short value = getPokerValue(code);
			string valueZh = value+"";
			
			// For example, value 3 in the big style with id 5 gives "[id:5]3大"; a style other than
			// 0 or 1 leaves the suffix empty.
			return "[id:" + getPokerID(code) + "]" + valueZh + styleZh;
		}

	}
}
