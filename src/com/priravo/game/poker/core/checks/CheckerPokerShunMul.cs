/*
 * Finds a run of consecutive card groups, each group holding _sameTotal cards of equal rank, and
 * reports it under the configured type number. The shortest run allowed is the larger of the
 * constructor's minimum and the caller's, and the search itself goes to PokerUtils.getShunDui
 * together with the caller's code floor and card cap.
 */
namespace com.priravo.game.poker.core.checks
{
	
	/// <summary>
	/// 顺子对检查类 
	/// </summary>
	public class CheckerPokerShunMul : IPokerTypeChecker {
		
		/// <summary>
		/// 牌型编号 </summary>
		private int _pokerType;
		
		/// <summary>
		 /// 多少张连续的牌
		 /// </summary>
		private int _sameTotal;
		
		/// <summary>
		 /// 最小检查牌数
		 /// </summary>
		private int _minTotal=6; 
		
		/// <summary>检查器
		 /// 
		 /// </summary>
		/// <param name="pokerType">牌型编号 </param>
		/// <param name="sameTotal">多少张数目相同的牌叠加</param>
		public CheckerPokerShunMul(int pokerType,int sameTotal){
			this._pokerType=pokerType;
			this._sameTotal=sameTotal;
			this._minTotal=6;
		}
		
		/// <summary>检查器
		 /// 
		 /// </summary>
		/// <param name="pokerType">牌型编号 </param>
		/// <param name="sameTotal">多少张数目相同的牌叠加</param>
		/// <param name="minTotal">至少几张牌</param>
		public CheckerPokerShunMul(int pokerType,int sameTotal,int minTotal){
			this._pokerType=pokerType;
			this._sameTotal=sameTotal;
			this._minTotal=minTotal;
		}
		
		public int getPokerType() {
			return _pokerType;
		}
		
		public PokerType check(short[] sortedPokers, IPokerAccount ps) {
			// Passing -1 as the caller's minimum lets the configured _minTotal win the Math.Max
			// below, e.g. configured 6 against -1 gives 6.
			return check(sortedPokers,ps,0,-1,-1);
		}
		
		public PokerType check(short[] sortedPokers, IPokerAccount ps,
				short minPokerCode, int maxPokerTotal, int _minPokerTotal) {
			// Example: configured 6 and caller 8 gives 8, so a hand of fewer than 8 cards is
			// rejected before any search.
			int _minTotal=System.Math.Max(_minPokerTotal,this._minTotal);
			
			if(sortedPokers==null || sortedPokers.Length<_minTotal){
				return null;
			}
			
			short[] shunDuiPokers=PokerUtils.getShunDui(sortedPokers, _minTotal, ps, maxPokerTotal,minPokerCode,this._sameTotal);
			
			if(shunDuiPokers!=null){
				PokerType pt=new PokerType();
				pt.pokers=shunDuiPokers;
				pt.type=this._pokerType;
				return pt;
			}
			
		return null;
		}

	}
}
