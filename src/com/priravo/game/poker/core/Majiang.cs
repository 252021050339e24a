/*
 * Mahjong tiles on the Poker code layout: styles 0 to 2 are the three suits with values 1 to 9,
 * and style 3 holds the seven honours. makeMajiangGroup first works out the output size from the
 * style and value masks, then fills the array suit by suit, numbering ids by position.
 * makeMajiangPokers builds the suit part and the honour part separately and joins them with fresh
 * ids. getMajiangName turns a code into a readable label.
 */
namespace com.priravo.game.poker.core
{
	public class Majiang:Poker
	{
		public const short WANG_INDEX = 0;
		public const short TIAO_INDEX = 1;
		public const short BIN_INDEX = 2;
		public const short FENG_INDEX = 3;
		
		/// <summary>
		/// Style masks: each bit's position equals the matching *_INDEX, so WANG (bit 0) hides
		/// style 0 in makeMajiangGroup's ignoreStyles.
		/// </summary>
		public const int WANG = 1;
		public const int TIAO = 2;
		public const int BIN = 4;
		public const int FENG = 8;

		/// <summary>One copy of each tile, as makeMajiangGroup counts.</summary>
		public const int MAJIANG_WAN = 1;
		/// <summary>The honour tiles' style bit, FENG.</summary>
		public const int MAJIANG_DONG = FENG;

		// Set types of the chi, peng and gang actions.
		public const int ACTION_PENG = 32;
		public const int ACTION_CHI = 64;
		public const int ACTION_GANG = 128;
		// Options the server pushes after a chi.
		public const int CCG_MICRO_ACTION_CHI = 0x10000;
		public const int CCG_MICRO_ACTION_PENG_AFTER_CHI = 0x20000;
		public const int CCG_MICRO_ACTION_GANG_AFTER_CHI = 0x40000;

		/// <summary>How many tiles are switched (换三张).</summary>
		public const int SWITCH_NUM = 3;
		
		public const short FENG_DONG = 1;
		public const short FENG_NAN = 2;
		public const short FENG_XI = 3;
		public const short FENG_BEI = 4;
		public const short FENG_ZHONG = 5;
		public const short FENG_FA = 6;
		public const short FENG_BAI_BAN = 7;
		
		/// <summary>
		/// Honour codes carry style 3 and id 0; for example, FENG_DONG gives 1&lt;&lt;2|3 = 7.
		/// </summary>
		public static short CODE_FENG_DONG = getPokerCode(FENG_DONG, 3);
		public static short CODE_FENG_NAN = getPokerCode(FENG_NAN, 3);
		public static short CODE_FENG_XI = getPokerCode(FENG_XI, 3);
		public static short CODE_FENG_BEI = getPokerCode(FENG_BEI, 3);
		public static short CODE_FENG_ZHONG = getPokerCode(FENG_ZHONG, 3);
		public static short CODE_FENG_FA = getPokerCode(FENG_FA, 3);
		public static short CODE_FENG_BAI = getPokerCode(FENG_BAI_BAN, 3);
		
		/// <summary>
		/// Makes the majiang pokers.生成指定数量的麻将牌
		/// </summary>
		/// <param name='num'>
		/// index：1-9 万条饼 分别装入pokerIndex 1 2 3 可附带指定忽略花色 wang,tiao,bin
		/// </param>
		/// 
		/// <param name='ignoreStyles'>
		/// 忽略的花色 being，tiao，wang 无此牌面 polltingFilter 掩码过滤位用的花色 忽略了 0wang:
		/// </param>
		/// 
		/// <param name='numIgnoreFilter'>
		/// 排除指定1-9的 同上
		/// </param>
		public static short[] makeMajiangPokers(short num,int ignoreStyles,int numIgnoreFilter){
			// Ignoring style bit 8 keeps the three suits. With num 1, four copies of 27 values
			// give 144 - 36 = 108 tiles.
			short[] majiangTemp = makeMajiangGroup(4*num,8|ignoreStyles,numIgnoreFilter);
			// Ignoring the three suits leaves style 3, and filtering values 8 and 9 leaves values
			// 1..7. With num 1 this gives 144 - 3*36 - 2*4 = 28 tiles.
			short[] fengTemp = makeMajiangGroup(4*num,(WANG|TIAO|BIN)|ignoreStyles,numIgnoreFilter|getFilters(8,9));
			int totalLen = 0;
			if(majiangTemp==null){
				return fengTemp;
			}
			totalLen+=majiangTemp.Length;
			if(fengTemp==null){
				return majiangTemp;
			}
			totalLen+=fengTemp.Length;
			if(totalLen>0){
				// Renumbering runs the ids 0..135 across both parts for num 1, so no id repeats.
				return joinPokers(majiangTemp,fengTemp, true);
			}
			return null;
			
		}
		/// <summary>
		/// One copy of each tile: 27 suit tiles plus 7 honours, 34 in all when there are no
		/// filters.
		/// </summary>
		public static short[] makeMajiangPokers1(int ignoreStyles,int numIgnoreFilter){
			short[] majiangTemp = makeMajiangGroup(1,8|ignoreStyles,numIgnoreFilter);
			short[] fengTemp = makeMajiangGroup(1,(WANG|TIAO|BIN)|ignoreStyles,numIgnoreFilter|getFilters(8,9));
			int totalLen = 0;
			if(majiangTemp==null){
				return fengTemp;
			}
			totalLen+=majiangTemp.Length;
			if(fengTemp==null){
				return majiangTemp;
			}
			totalLen+=fengTemp.Length;
			if(totalLen>0){
				return joinPokers(majiangTemp,fengTemp, true);
			}
			return null;
			
		}
		
		public static short[] makeFengs(){
			return makeMajiangGroup(1, WANG|TIAO|BIN, getFilters(8,9));
		}
		
		public static short[] makeMajiangGroup(int num,int ignoreStyles,int numIgnoreFilter){
			// Size before filtering: 36 per copy, for four styles of 9 values.
			int outputTotal = 36*num;
			
			int effectiveStyles = 4;
			short i = 0;
			for(;i<=4;i++){
				if((((ignoreStyles>>i) & 1)>0)){
					outputTotal -= 9*num;
					effectiveStyles--;
				}
			}
			i = 1;
			
			for(;i<=9;i++){
				if((numIgnoreFilter & getFilterValue(i))!=0){
					// Each filtered value drops one tile per remaining style per copy.
					outputTotal -= num*(effectiveStyles*1);
				}
			}
			
			// When every style or value is masked out this returns null, and makeMajiangPokers
			// then returns the other part alone.
			if(outputTotal == 0){
				return null;
			}
			
			short[] retArr = new short[outputTotal];
			short j;
			short k;
			short style = 4;
			short maxNum = 9;
			short count = 0;
			while(num>0){
				num--;
				j=k=0;
				for(;j<style;j++){
					if((((ignoreStyles>>j) & 1)==0)){
						k=0;
						for(;k<maxNum;){
							k++;
							if((numIgnoreFilter & getFilterValue(k))==0){
								// The id is the running count, so ids follow output order and
								// continue across copies.
								retArr[count]=getPokerCode(k, j , count);
								count++;
							}
						}
					}
				}
			}
			return retArr;
		}
		/// <summary>
		/// Builds "[id:n]" plus the value and the style name, e.g. "[id:5]3条" for value 3 of style
		/// TIAO_INDEX. Jokers and the wild value return without a style name.
		/// </summary>
		public static string getMajiangName(short code){
			string styleName = string.Empty;
			switch (getPokerStyle(code)) {
				case WANG_INDEX:
					styleName = "万";
					break;
				case TIAO_INDEX:
					styleName = "条";
					break;
				case BIN_INDEX:
					styleName = "饼";
					break;
				case FENG_INDEX:
					styleName = "风";
					break;
			}
			short val = getPokerValue(code);
			string valName;
			switch (val) {
				case 11:
					valName = "J";
					break;
				case 12:
					valName = "Q";
					break;
				case 13:
					valName = "K";
					break;
				case JOKER1:
					return "[id:"+getPokerID(code)+"]小王";
				case JOKER2:
					return "[id:"+getPokerID(code)+"]大王";
				case POKE_X:
					return "[id:"+getPokerID(code)+"]赖子";
				default:
					valName = val+string.Empty;
					break;
			}
			return "[id:"+getPokerID(code)+"]"+valName+styleName;
		}
	}
}
