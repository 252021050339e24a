/*
 * Picks a single card from the sorted hand through PokerUtils.getSinglePoker and wraps it with the
 * configured type number; an empty or null hand gives null.
 */
namespace com.priravo.game.poker.core.checks
{
	
	/// <summary>
	/// 单牌检查类(根据牌型的大小从小到大排序已排除可出行的所有牌),最低检查一张 
	/// </summary>
	public class CheckerPokerSingle : IPokerTypeChecker {
		
		/// <summary>
		/// 牌型编号 </summary>
		private int _pokerType;
		
		/// <summary>
		 /// 最小检查牌数
		 /// </summary>
		private int _minTotal=1; 
		
		/// <summary>
		/// 单牌检查器
		/// </summary>
		/// <param name="pokerType">牌型编号</param>
		public CheckerPokerSingle(int pokerType){
			this._pokerType=pokerType;
		}
		
		public int getPokerType() {
			return _pokerType;
		}
		
		public PokerType check(short[] sortedPokers, IPokerAccount ps) {
			return check(sortedPokers,ps,0,-1,-1);
		}
		
		public PokerType check(short[] sortedPokers, IPokerAccount sorter,
				short minPokerCode, int maxPokerTotal, int _minPokerTotal) {
			if(sortedPokers==null || sortedPokers.Length<1){
				return null;
			}
			
			// The last argument is true whenever a nonzero minPokerCode is given, so the
			// two-argument check, which passes 0, asks with it false. Of the caller's limits, only
			// the code floor reaches the lookup.
			short[] sPokers=PokerUtils.getSinglePoker(sortedPokers, minPokerCode, sorter,!(minPokerCode==0));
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
