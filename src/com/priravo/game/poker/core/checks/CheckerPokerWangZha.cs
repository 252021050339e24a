/*
 * Reports a match when exactly two cards of the hand pass the filter built from the two listed
 * values, and returns those two cards under the configured type number.
 */
namespace com.priravo.game.poker.core.checks
{
	/// <summary>
	/// 王炸检查 
	/// </summary>
	public class CheckerPokerWangZha : IPokerTypeChecker {
		
		/// <summary>
		/// 牌型编号 </summary>
		private int _pokerType;
		
		public CheckerPokerWangZha(int pokerType){
			this._pokerType=pokerType;
		}
		
		public int getPokerType() {
			return _pokerType;
		}
		
		public PokerType check(short[] sortedPokers, IPokerAccount ps) {
			return check(sortedPokers,ps,0,-1,-1);
		}
		
		public PokerType check(short[] sortedPokers, IPokerAccount ps,
				short minPokerCode, int maxPokerTotal, int minPokerTotal) {
			// Fewer than two cards can never give the required two, so the filter is not run.
			if(sortedPokers==null || sortedPokers.Length<2){
				return null;
			}
			
			short[] wzPokers=PokerUtils.getSpecifiedPokers(sortedPokers, Poker.getFilters(new short[]{14, 15}));
			
			if(wzPokers!=null && wzPokers.Length==2){
				return new PokerType(){type=_pokerType,pokers=wzPokers};
			}
			
			return null;
		}
	}
}
