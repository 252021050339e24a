/*
 * Card codes are packed into a short: bits 0-1 hold the style, bits 2-6 the value, and bits 7 and
 * up an id that tells copies apart. Value masks use one bit per value, bit v-1, and decide which
 * values makePokers leaves out of a deck. The rest builds, copies, joins, renumbers, shuffles,
 * sorts and names arrays of these codes. Ordering helpers defer to an IComparer<short> or an
 * IPokerAccount.
 */
using System;
using System.Collections.Generic;

namespace com.priravo.game.poker.core
{
    public class Poker
    {
        public const short A = 1;
        public const short JOKER1 = 14;
        public const short JOKER2 = 15;
		public const short POKE_X = 16;
		
		public const short HEI_TAO=0;
		public const short HONG_XING= 1;
		public const short MEI_HUA=2;
		public const short FANG_KUAI=3;
		/// <summary>
		/// Short aliases with the same numbers as the style constants.
		/// </summary>
		public const short HEI=0, HONG=1, MEI=2, FANG=3;
		
        public const short STYLE_HEITAO = 0;
        public const short STYLE_HONGXIN = 1;
        public const short STYLE_MEIHUA = 2;
        public const short STYLE_FANGKUAI = 3;

        // Majiang suit filters, one bit a suit as Majiang.WANG, TIAO, BIN and FENG.
        public const int FILTER_STYLE_WAN = 1;
        public const int FILTER_STYLE_TIAO = 2;
        public const int FILTER_STYLE_TONG = 4;
        public const int FILTER_STYLE_ZI = 8;
        
		/// <summary>
		/// Wild value with style 0 and id 0: 16&lt;&lt;2 = 64.
		/// </summary>
		public static short POKER_X_CODE = getPokerCode(POKE_X, 0);
        public static short getPokerCode(int num,int style, short id){
			// The value must fit 0..31 and the style 0..3, or they spill into the next field. For
			// example, value 5, style 2 and id 3 give 384+20+2 = 406.
			return (short)(id<<7|num<<2|style);
		}
		public static short getPokerCode(int num,int style){
			return (short)(num<<2|style);
		}
        public static short getPokerID(short code)
        {
            // The short is sign-extended, so ids of 256 and up come back negative; adding 512 and
            // taking the remainder restores them. For example, id 300 shifts back to -212, and
            // -212+512 = 300.
            return (short)(((code >> 7) + 512)%512);
        }
        public static short getPokerValue(short code)
        {
            // Shifting left by 9 and masking drops the id bits, and shifting right by 11 drops the
            // style bits, leaving the 5 value bits; 406 gives 5.
            return (short)((code << (16 - 7) & 0xffff) >> (16 - 5));
        }
        public static short getPokerStyle(short code)
        {
            return (short)(code & 0x3);
        }
		public static int getFilterValue(short pokeValue){
			// Value 1 maps to bit 0 and value 13 to bit 12; the & 0x1f keeps the shift in 0..31.
			return (1<<((pokeValue-1) & 0x1f));
		}
		public static int getFilters(params short[] pokeValues){
			int totalLen = pokeValues.Length;
			int filter = 0;
            for (int i = 0; i < totalLen; i++)
            {
				filter|=(1<<((pokeValues[i]-1) & 0x1f));
			}
			return filter;
		}
		/// <summary>
		/// Combines a list of values and the values of the wild codes into one mask.
		/// </summary>
		public static int getFilters(short[] xPokes,params short[] pokeValues){
			int totalLen = pokeValues.Length;
			int filter = 0;
			int i = 0;
			for (;i<totalLen;i++)
            {
				filter|=(1<<((pokeValues[i]-1) & 0x1f));
			}
			if(xPokes!=null){
				i = 0;
				totalLen = xPokes.Length;
				for(;i<totalLen;i++){
					// Like the values above, wild values are shifted by one, so they set bit v-1.
					filter|=(1<<((getPokerValue(xPokes[i])-1) & 0x1f));
				}
			}
			return filter;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name='num'>
        /// 牌的每种样式张数 比如除重复从0-9 num为2
		/// </param>
		/// <param name='filter'>
        /// 过滤掩码  在0-t中 1,2bao后为存在 3-t为不存在 2<<15|1<<0 为2_15 turnTime 比如除重复0-15则为 1111 1111 1111 1101
		/// </param>
        public static short[] makePokers(short num, int filter)
        {
			// 55 codes per copy: 13 values in 4 styles, plus the two jokers and one wild code.
			int outputTotal = 55*num;
			// The loop begins at 1, since value 0 is never produced.
			for(short i = 1;i<=POKE_X;i++){
				if((filter & getFilterValue(i))!=0){
					//0-13
					outputTotal-=num*(i<14?4:1);
				}
			}
			
            short[] retArr = new short[outputTotal];
            short i2;
            short j;
            short style = 4;
			short maxNum = 13;
            short count = 0;
            while (num > 0)
            {
                num--;
                j = i2 = 0;
                for (; j < style; j++)
                {
                    i2 = 0;
                    for (; i2 < maxNum;)
                    {
                        i2++;
                        if((filter & getFilterValue(i2))==0){
							// The id is the running count across all copies.
							retArr[count] = getPokerCode(i2, j , count);
                        	count++;
						}
                    }
                }
				if((filter & getFilterValue(JOKER1))==0){
					// Jokers and the wild code are made only in style 0.
					retArr[count] = getPokerCode(JOKER1, STYLE_HEITAO, count);
                   	count++;
				}
				if((filter & getFilterValue(JOKER2))==0){
					retArr[count] = getPokerCode(JOKER2, STYLE_HEITAO, count);
                   	count++;
				}
				if((filter & getFilterValue(POKE_X))==0){
					retArr[count] = getPokerCode(POKE_X, STYLE_HEITAO, count);
                   	count++;
				}
            }
            return retArr;
        }

		/// <summary>
		/// Copys the pokers.
		/// </summary>
		/// <returns>
		/// The pokers.
		/// </returns>
		/// <param name='startId'>
		/// 新牌起始的ID 并不是输入参数的ID 输入参数的ID会被忽略
		/// </param>
		/// <param name='copyTotal'>
		/// 要复制的牌数量
		/// </param>
		/// <param name='socPokerCode'>
		/// 将要被复制的源牌
		/// </param>
		public static short[] copyPokers(short socPokerCode,int copyTotal,short startId){
			short[] retArr = new short[copyTotal];
			short j = 0;
			int pokeVal = getPokerValue(socPokerCode);
			int pokeStyle = getPokerStyle(socPokerCode);
			for (; j < copyTotal; j++) {
				// New codes take ids startId, startId+1 and so on; the source id is dropped.
				retArr[j] = getPokerCode(pokeVal,pokeStyle,(short)(startId+j));
			}
			return retArr;
		}
		
		/// <summary>
		/// Joins the pokers.
		/// </summary>
		/// <returns>
		/// The pokers.
		/// </returns>
		/// <param name='pokers1'>
		/// Pokers1.
		/// </param>
		/// <param name='pokers2'>
		/// Pokers2.
		/// </param>
		/// <param name='resetIDMode'>
		/// Reset ID mode.
		/// </param>
		public static short[] joinPokers(short[] pokers1, short[] pokers2, bool resetIDMode){
			// Neither array may be null, since a null throws when its Length is read.
			int totalLen = pokers1.Length + pokers2.Length;
			short[] retArr = new short[totalLen];
			Array.ConstrainedCopy(pokers1,0,retArr,0,pokers1.Length);
			Array.ConstrainedCopy(pokers2,0,retArr,pokers1.Length,pokers2.Length);
			if (resetIDMode) {
				for(short i = 0;i<totalLen;i++){
					// Reset mode renumbers the ids 0..total-1 in joined order.
					retArr[i] = getPokerCode(getPokerValue(retArr[i]),getPokerStyle(retArr[i]),i);
				}
			}
			return retArr;
		}
		
		/// <summary>
		/// 从startID起重新编号牌的ID
		/// </summary>
		public static bool resetID(short[] allPokers, short startID){
			// Works in place; null returns false and changes nothing.
			if (allPokers == null) {
				return false;
			}
			short i = 0;
			for (int totalLen = allPokers.Length; i < totalLen; i++) {
				allPokers[i] = getPokerCode(getPokerValue(allPokers[i]), getPokerStyle(allPokers[i]), (short)(i + startID));
			}
			return true;
		}
		
        /// <summary>
        /// 重新洗牌
        /// </summary>
        public static short[] shuffle(short[] pokes)
        {
            int i = 0;
            int totalLen = pokes.Length;
            int p;
            short poke;
            Random rnd = new Random();
            
			for(;i<totalLen;i++){
                poke = pokes[i];
                // Only this slot or a later one can be picked at each step.
                p = i + rnd.Next(totalLen - i);
				// Only value and style move: each slot keeps its own id, so ids stay in slot order
				// after the shuffle. The input array is changed and returned.
				pokes[i] = getPokerCode(getPokerValue(pokes[p]), getPokerStyle(pokes[p]), getPokerID(poke));
				pokes[p] = getPokerCode(getPokerValue(poke), getPokerStyle(poke), getPokerID(pokes[p]));
            }
            return pokes;
        }
        
        /// <summary>
        /// 实现最简单的模式 比较值 index自由被替换
        /// </summary>
        /// <param name="pokes"></param>
        /// <returns></returns>
        public static short[] sort(short[] pokes)
        {
            // Sorts in place with PokerSort.instance and returns the same array.
            Array.Sort<short>(pokes,PokerSort.instance);
            return pokes;
        }
        
        /// <summary>
        /// 使用外部自定义排序机进行排序 排序方式需要满足 Array.Sort递规比较要求 
        /// </summary>
        /// <param name="pokes"></param>
        /// <param name="comp"></param>
        /// <returns></returns>
        public static short[] sort(short[] pokes, IComparer<short> comp)
        {
            // comp must give a consistent order, as Array.Sort requires; the array is sorted in
            // place.
            Array.Sort<short>(pokes, comp);
            return pokes;
        }
        
        public static bool isNext (short p1, short p2, IPokerAccount ps)
        {
			// Neighbours mean an index gap of exactly 1 under ps, whatever the styles.
			return Math.Abs(ps.getPokerIndex(p1) - ps.getPokerIndex(p2))==1;
        }
		
		public static bool isNext (short p1, short p2, IPokerAccount ps,int dis){
			return Math.Abs(ps.getPokerIndex(p1) - ps.getPokerIndex(p2))==dis;
		}
		
		/// <summary>
		/// 获得索引间的距离 2 4 比A K 大为 2+12 =14 
		/// </summary>
		/// <returns>
		/// The poker index distance.
		/// </returns>
		/// <param name='p1'>
		/// P1.
		/// </param>
		/// <param name='p2'>
		/// P2.
		/// </param>
		/// <param name='ps'>
		/// Ps.
		/// </param>
		public static int getPokerIndexDistance (short p1, short p2, IPokerAccount ps){
			return Math.Abs(ps.getPokerIndex(p1) - ps.getPokerIndex(p2));
		}
		
        public static short getClearPokerCode(short pokerCode)
        {
            // Drops the id and keeps value and style, so 406 becomes 22.
            return getPokerCode(getPokerValue(pokerCode), getPokerStyle(pokerCode));
        }
		
		
		/// <summary>
		/// For example, code 406 gives "[3]梅花 5"; jokers and the wild code skip the suit.
		/// </summary>
		public static string getPokerName(short code){
			string style = string.Empty;
			switch (getPokerStyle(code)) {
				case STYLE_HEITAO:
					style = "黑桃";
					break;
				case STYLE_HONGXIN:
					style = "红心";
					break;
				case STYLE_MEIHUA:
					style = "梅花";
					break;
				case STYLE_FANGKUAI:
					style = "方块";
					break;
			}
			short val = getPokerValue(code);
			string valName;
			switch (val) {
				// Values 11 to 13 print as J, Q and K, while 1 prints as 1.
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
					return "["+getPokerID(code)+"]"+"小王";
				case JOKER2:
					return "["+getPokerID(code)+"]"+"大王";
				case POKE_X:
					return "["+getPokerID(code)+"]"+"赖子";
				default:
					valName = val+string.Empty;
					break;
			}
			return "["+getPokerID(code)+"]"+style+" "+valName;
		}
    }
}
