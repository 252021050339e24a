/*
 * Asks PokerTypeSliceUtils.getBestSpliceType to split the hand over the child checkers. It returns
 * one result from the array that comes back: the first when getFirstMode is set, and the last
 * otherwise. The chosen result is returned as given, keeping its own type number.
 */
namespace com.priravo.game.poker.core.checks
{
	
	/// <summary>
	 /// 在牌中切分出合格牌型检查类(或选择最大或选择最小)
	 /// </summary>
	public class CheckerSlicePokerType : IPokerTypeChecker {
		
		/// <summary>
		/// 牌型编号 </summary>
		private int _pokerType;
		
		/// <summary>
		 /// 最小检查牌数
		 /// </summary>
		private int _minTotal=1; 
		
		/// <summary>
		 /// 是否获取第一个合格的或最后一个合格的
		 /// </summary>
		public bool getFirstMode;

		/// <summary>
		 ///所有子类型实例在父类型中的搜索引用
		 /// </summary>
		/// <type><see cref="IPokerTypeChecker"/></type>
		private IPokerTypeChecker[] childrenChekers;
		
		/// <summary>
		/// 牌型检查器
		/// </summary>
		/// <param name="pokerType">牌型编号</param>
		/// <param name="checks"></param>
		/// <param name="getFirstMode"></param>
		public CheckerSlicePokerType(int pokerType, IPokerTypeChecker[] checks,bool getFirstMode){
			this._pokerType=pokerType;
			this.getFirstMode=getFirstMode;
			this.childrenChekers=checks;
		}
		
		public int getPokerType() {
			return _pokerType;
		}
		
		public PokerType check(short[] sortedPokers, IPokerAccount ps) {
			return check(sortedPokers,ps,0,-1,0);
		}
		
		public PokerType check(short[] sortedPokers, IPokerAccount ps,
				short minPokerCode, int maxPokerTotal, int minPokerTotal) {
			if(sortedPokers==null || sortedPokers.Length<this._minTotal){
				return null;
			}

			PokerType[] pks = PokerTypeSliceUtils.getBestSpliceType(this.childrenChekers,sortedPokers,ps);
			if(pks!=null && pks.Length>0){
				// The mode matters only when there are two or more results. A single result is
				// returned in either mode.
				if(pks.Length>1){
					if(this.getFirstMode){
						return pks[0];
					}else{
						return pks[pks.Length-1];
					}
				}else{
					return pks[0];
				}
			}
			return null;
		}

	}
}
