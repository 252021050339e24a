/*
 * Picks between _minTotal and _maxTotal single cards from a hand through
 * PokerUtils.getSinglePokers, optionally after reversing the card order, and wraps them with the
 * configured type number. The count bounds come from the fields only. The caller's count arguments
 * do not change them, and only the caller's code floor is passed along.
 */
namespace com.priravo.game.poker.core.checks
{
	
	/// <summary>
	/// 单牌检查类(根据牌型的大小从小到大检查，最低检查一张)
	/// </summary>
	public class CheckerPokerSingleMul : IPokerTypeChecker {
		
		/// <summary>
		/// 牌型编号 </summary>
		private int _pokerType;
		
		/// <summary>
		 /// 最小检查牌数
		 /// </summary>
		private int _minTotal=1; 
		
		private int _maxTotal=1;

		private bool reversalMode = true;
		
		/// <summary>
		/// 单牌检查器
		/// </summary>
		/// <param name="pokerType">牌型编号</param>
		/// <param name="minTotal">检查牌数</param>
		public CheckerPokerSingleMul(int pokerType,int minTotal){
			this._pokerType=pokerType;
			this._minTotal=minTotal;
			// With this constructor the minimum and maximum are equal, so exactly minTotal cards
			// are asked for, and reversalMode keeps its default of true.
			this._maxTotal=minTotal;
		}

		public CheckerPokerSingleMul(int pokerType,int minTotal,bool reversalMode){
			this._pokerType=pokerType;
			this._minTotal=minTotal;
			this._maxTotal=minTotal;
			this.reversalMode = reversalMode;
		}
		
		/// <summary>
		/// 单牌检查器
		/// </summary>
		/// <param name="pokerType">牌型编号</param>
		/// <param name="minTotal">最小检查牌数</param>
		/// <param name="maxTotal">最大检查牌数</param>
		public CheckerPokerSingleMul(int pokerType,int minTotal,int maxTotal,bool reversalMode){
			this._pokerType=pokerType;
			this._minTotal=minTotal;
			this._maxTotal=maxTotal;
			this.reversalMode = reversalMode;
		}
		
		public int getPokerType() {
			return _pokerType;
		}
		
		public PokerType check(short[] sortedPokers, IPokerAccount ps) {
			return check(sortedPokers,ps,0,-1,-1);
		}
		
		public PokerType check(short[] sortedPokers, IPokerAccount sorter,
				short minPokerCode, int maxPokerTotal, int _minPokerTotal) {
			if(sortedPokers==null || sortedPokers.Length<_minTotal){
				return null;
			}
 
			if(this.reversalMode)
			{
				// The reversal works on a copy, so the caller's sorted array keeps its order while
				// getSinglePokers sees the cards in reverse order.
				short[] newSortedPokers = new short[sortedPokers.Length];
				System.Array.ConstrainedCopy(sortedPokers, 0, newSortedPokers, 0, sortedPokers.Length);
				System.Array.Reverse(newSortedPokers);
				sortedPokers = newSortedPokers;
			}

			short[] sPokers=PokerUtils.getSinglePokers(sortedPokers, sorter, minPokerCode,_minTotal,_maxTotal);
			if(sPokers==null){
				return null;
			}
			
			PokerType pt=new PokerType();
			pt.pokers=sPokers;
			pt.type=this._pokerType;
			return pt;
		}

	}
}
