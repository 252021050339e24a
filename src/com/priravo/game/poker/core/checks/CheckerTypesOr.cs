/*
 * Combines child checkers as alternatives. check tries the children in array order with the
 * caller's limits and returns the first match, so the array order sets priority. checkMul instead
 * gathers matches from every child, using the child's own checkMul when it has one, and merges
 * them with PokerTypeUtils.merge. With useThisType set, matched results are retyped in place to
 * this checker's type number.
 */
namespace com.priravo.game.poker.core.checks
{
	
	/// <summary>
	/// 多种牌型OR检查类(只要一种类型通过校验即算牌型正确)
	/// </summary>
	public class CheckerTypesOr : IPokerTypeChecker, IPokerTypeCheckerMul {
		
		/// <summary>
		/// 牌型编号 </summary>
		private int _pokerType;
		
		/// <summary>
		 /// 使用子牌型的牌型，自己的牌型作为返回
		 /// </summary>
		private bool useThisType;
		
		/// <summary>
		 /// 最小检查牌数
		 /// </summary>
		private int _minTotal=1; 
		
		/// <summary>
		 /// 类型实例集合
		 /// </summary>
		private IPokerTypeChecker[] childrenChekers;
		
		/// <summary>
		/// 牌型检查器
		/// </summary>
		/// <param name="pokerType">牌型编号</param>
		/// <param name="childrenChekers">组成该牌型的所有子牌型，顺序不定(根据牌型返回的不同而不同)</param>
		public CheckerTypesOr(int pokerType,IPokerTypeChecker[] childrenChekers){
			this._pokerType=pokerType;
			this.childrenChekers=childrenChekers;
		}
		
		/// <summary>
		/// 牌型检查器
		/// </summary>
		/// <param name="pokerType">牌型编号</param>
		/// <param name="childrenChekers">组成该牌型的所有子牌型，顺序不定(根据牌型返回的不同而不同)</param>
		/// <param name="useThisType">使用子牌型的牌型，自己的牌型作为返回.</param>
		public CheckerTypesOr(int pokerType,IPokerTypeChecker[] childrenChekers,bool useThisType){
			this._pokerType=pokerType;
			this.childrenChekers=childrenChekers;
			this.useThisType=useThisType;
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
			
			// With an empty child array the loop does nothing and null is returned.
			int i=0, len=childrenChekers.Length;
			for(; i<len; i++){
				PokerType pt;
				IPokerTypeChecker ptc = childrenChekers[i];
				pt=ptc.check(sortedPokers, ps, minPokerCode, maxPokerTotal, _minPokerTotal);
				
				if(pt!=null){
					// The child's own result object is changed here, not a copy.
					if(useThisType){
						pt.type = getPokerType();
					}
					return pt;
				}
			}
			
			return null;
		}
		
		public PokerType[] checkMul(short[] sortedPokers, IPokerAccount ps)
		{
			return checkMul(sortedPokers,ps,0,-1,-1);
		}


		public PokerType[] checkMul(short[] sortedPokers, IPokerAccount ps,
				short minPokerCode, int maxPockerTotal, int minPokerTotal) {

			if(sortedPokers==null || sortedPokers.Length<this._minTotal){
				return null;
			}
			
			PokerType[] allTypes =null;
			int i=0, len=childrenChekers.Length;
			for(; i<len; i++){
				PokerType[] pta=null;
				IPokerTypeChecker ptc = childrenChekers[i];
				// Unlike check, this collects every match from every child; the caller's
				// limits are passed through as well.
				if(ptc is IPokerTypeCheckerMul){
					pta=((IPokerTypeCheckerMul)ptc).checkMul(sortedPokers, ps, minPokerCode, maxPockerTotal, minPokerTotal);
				}else{
					PokerType pt = ptc.check(sortedPokers, ps, minPokerCode, maxPockerTotal, minPokerTotal);
					
					if(pt!=null){
						// A single match is wrapped in a one-element array, so both branches feed
						// the merge in the same form.
						pta=new PokerType[]{pt};
					}
				}
				
				if(pta!=null){
					if(useThisType){
						foreach(PokerType p in pta){ if(p!=null){ p.type = getPokerType(); } }
					}
					allTypes=PokerTypeUtils.merge(allTypes, pta);
				}
			}
			
			// Stays null when no child matches.
			return allTypes;
		}
	}
}
