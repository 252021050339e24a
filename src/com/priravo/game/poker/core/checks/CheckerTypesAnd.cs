/*
 * Requires every child checker to match. The first child checks the whole hand, and each later
 * child checks only the cards the first one returned. Any miss returns null. The result is the
 * first child's match retyped to this checker's type number, or, with getLastMode, the last
 * child's match as it came back.
 */
namespace com.priravo.game.poker.core.checks
{
	/// <summary>
	/// 多种牌型AND检查类
	/// </summary>
	public class CheckerTypesAnd : IPokerTypeChecker {
		
		/// <summary>
		/// 牌型编号 </summary>
		private int _pokerType;
		
		/// <summary>
		 /// 最小检查牌数
		 /// </summary>
		private int _minTotal=1; 
		
		/// <summary>
		 /// 类型实例集合
		 /// </summary>
		private IPokerTypeChecker[] childrenChekers;
		
		/// <summary>
		 /// 取最后一个
		 /// </summary>
		public bool getLastMode;
		
		/// <summary>
		/// 牌型检查器
		/// </summary>
		/// <param name="pokerType">牌型编号</param>
		/// <param name="childrenChekers">组成该牌型的所有子牌型，顺序不定(根据牌型返回的不同而不同)</param>
		public CheckerTypesAnd(int pokerType,IPokerTypeChecker[] childrenChekers){
			this._pokerType=pokerType;
			this.childrenChekers=childrenChekers;
		}
		
		public int getPokerType() {
			return _pokerType;
		}
		
		public PokerType check(short[] sortedPokers, IPokerAccount ps) {
			return check(sortedPokers,ps,0,-1,-1);
		}
		
		public PokerType check(short[] sortedPokers, IPokerAccount ps,
				short minPokerCode, int maxPokerTotal, int _minPokerTotal) {
			if(sortedPokers==null || sortedPokers.Length<this._minTotal){
				return null;
			}
			
			int i=0;
			int len=childrenChekers.Length;
			short[] returnShortes=null;
			PokerType returnResultType=null;
			short[] checkShortes=sortedPokers;
			PokerType resultType=null;
			
			for(; i<len; i++){
				IPokerTypeChecker ptc = childrenChekers[i];
				resultType=ptc.check(checkShortes, ps);
				
				if(resultType==null){
					return null;
				}
				
				// Only the first match is kept, so later matches do not narrow checkShortes any
				// further.
				if(returnShortes==null){
					returnShortes = resultType.pokers;
					checkShortes=returnShortes;
					if(ps is PokerSort){
						// Sorting here reorders the first match's own array, which is also the
						// array in the returned result.
						Poker.sort(checkShortes, (PokerSort)ps);
					}
					returnResultType = resultType;
					returnResultType.type=_pokerType;
				}
			}
			
			if(this.getLastMode){
				return resultType;
			}
			
			return returnResultType;
		}

	}
}
