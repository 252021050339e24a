/*
 * Mahjong ordering for sorts and checkers, with a shared set of wild codes. Every constructed
 * sorter registers itself in sorterDic and takes the current X_POKERS. SetXPokers rewrites all
 * registered sorters and then raises onXPokersChange on the main thread. noXpokersMajiangSorter is
 * removed from the registry and cleared, so SetXPokers does not reach it.
 */
using System.Collections.Generic;

namespace com.priravo.game.poker.core
{
	public class MajiangSort:PokerSort
	{
    
		private static short[] X_POKERS = null;
		
		public static OnEvent onXPokersChange;
		private short[] xPoker;
		/// <summary>
		/// Declared before the static sorters so that it exists when their constructors register
		/// them.
		/// </summary>
		private static Dictionary<MajiangSort,bool> sorterDic = new Dictionary<MajiangSort, bool>();
		public readonly static MajiangSort majiangSorter = new MajiangSort (1, true);
		public readonly static MajiangSort noXpokersMajiangSorter = withoutXPokers (new MajiangSort (1, true));

		private static MajiangSort withoutXPokers (MajiangSort sorter)
		{
			sorterDic.Remove(sorter);
			sorter.setXPoker(null);
			return sorter;
		}
		public MajiangSort (short minPoker, bool desc):base(minPoker, desc)
		{
			sorterDic.Add(this,true);
			setXPoker(X_POKERS);
		}

        public static void SetXPokers(short[] xPokers)
        {
            X_POKERS = xPokers;
            foreach (KeyValuePair<MajiangSort, bool> kv in sorterDic)
            {
                kv.Key.setXPoker(xPokers);
            }
            LoomRun.QueueOnMainThread(delegate
            {
                if (onXPokersChange != null)
                {
                    onXPokersChange();
                }
            }
            );
        }
		
		/// <summary>
		/// Wild cards rank at 4000, above every normal tile. Others rank style*100 + rotated
		/// value*10, e.g. minPoker 1: 5 of style 2 gives 200+40 = 240. Code 0 gives -1.
		/// </summary>
		public override int getPokerPower(short poker){
			if(poker == 0){
				return -1;
			}

			short pokerVal = Poker.getPokerValue (poker);
			short style = Poker.getPokerStyle (poker);
			
			if(isXpoker(poker)){
				// POKE_X read as a code has value bits 16>>2 = 4, which gives 4000.
				return Poker.getPokerValue(Poker.POKE_X)*1000;
			}
			
			if (pokerVal >= minPoker) {
				// Style times 100 keeps the suits apart, since rotated values reach at most 80.
				return style * 100 + (pokerVal - minPoker) * 10;
			} else {
				return style * 100 + (pokerVal + 9 - minPoker) * 10;
			}
		}
		
		//风牌特殊处理
		public override int getPokerIndex(short poker){
			short pokerVal = Poker.getPokerValue (poker);
			if (Poker.getPokerStyle (poker) == Majiang.FENG_INDEX) {
				// Honours step by 10, so two honours never differ by 1 and never count as
				// neighbours in Poker.isNext.
				return pokerVal*10;
			}
			// The index ignores style, so equal values in different suits share an index.
			if (pokerVal >= minPoker) {
				return pokerVal - minPoker;
			} else {
				return pokerVal + 9 - minPoker;
			}
		}
		
		/// <summary>
		/// 替换x牌 为具体牌面值
		/// </summary>
		/// <param name="pokerCode">
		/// A <see cref="short[]"/>
		/// </param>
		public void setXPoker(short[] pokerCode){
			xPoker = pokerCode;
		}
		
		/// <summary>
		/// 麻将赖子为getPokerValue(POKE_X) * 1000
		/// </summary>
		/// <returns>
		/// The poker x.
		/// </returns>
		public override short[] getPokerX(){
			return xPoker;
		}

		public override int getShunEndIndex(){
			// Index of the last value in a run; with minPoker 1 this is 8, which is value 9.
			return 9-minPoker;
		}
		public override bool isSame(short poker1, short poker2){
			return Poker.getPokerValue(poker1) == Poker.getPokerValue(poker2) && Poker.getPokerStyle(poker1) == Poker.getPokerStyle(poker2);
		}
        public override void clear()
        {
            // Leaves the registry first, so later SetXPokers calls skip this sorter.
            sorterDic.Remove(this);
            base.clear();
        }
	}
}
