/*
 * Runs each child checker in array order and merges the cards of every child that matches. A child
 * that finds nothing is skipped rather than failing the whole check. With surpMode set, matched
 * cards are removed before the next child runs, so each later child sees only what remains.
 */
namespace com.priravo.game.poker.core.checks
{
	/// <summary>
	 /// 多种牌型相加，所有牌型，比如飞机带两对：两个不同三张，两个不同对
	 /// </summary>
	public class CheckerTypesAdd : IPokerTypeChecker {
		
		/// <summary>
		/// 牌型编号 </summary>
		private int _pokerType;
		
		/// <summary>
		 /// 最小检查牌数
		 /// </summary>
		private int _minTotal=1; 
		
		/// <summary>
		 /// 在处理牌型相加时，是否从剩余的牌中排除已被前面检查器处理过的牌
		 /// </summary>
		public bool surpMode=true;
		
		/// <summary>
		 /// 类型实例集合
		 /// </summary>
		private IPokerTypeChecker[] childrenChekers;
		
		/// <summary>
		/// 牌型检查器
		/// </summary>
		/// <param name="pokerType">牌型编号</param>
		/// <param name="childrenChekers">组成该牌型的所有子牌型，顺序不定(根据牌型返回的不同而不同)</param>
		public CheckerTypesAdd(int pokerType,IPokerTypeChecker[] childrenChekers){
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
			short[] shortes=null;
			short[] ps2=sortedPokers;
			
			for(; i<len; i++){
				IPokerTypeChecker ptc = childrenChekers[i];
				PokerType pt=ptc.check(ps2, ps);
				
				if(pt!=null){
					shortes = PokerUtils.mergePokers(shortes,pt.pokers);
					
					if(this.surpMode){
						ps2 = PokerUtils.getSubPokers(ps2,pt.pokers);
						// Stops early once every card has been used, since later children would
						// get an empty hand.
						if(ps2==null || ps2.Length==0){
							break;
						}
					}
				}
			}
		
			// The test is strictly greater than _minTotal, which is 1, so the merged result needs
			// at least two cards.
			if(shortes!=null && shortes.Length>this._minTotal){
				return new PokerType(){type=_pokerType,pokers=shortes};
			}
				
			return null;
		}

	}
}
