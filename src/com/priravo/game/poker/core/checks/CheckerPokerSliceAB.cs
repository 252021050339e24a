/*
 * Splits a hand into two parts. Each candidate that firstChecker finds is removed in turn, and
 * endChecker must match the cards left over. In onlyMode the first candidate whose remainder
 * passes is returned, as either the first part or the remainder depending on resultFirstMode.
 * Otherwise the chosen parts of all passing candidates are merged into one result. Without a
 * firstChecker, nothing is returned.
 */
namespace com.priravo.game.poker.core.checks
{
	
	/// <summary>
	/// 在牌中AB间切分检查类,需要每张牌至少存在在一种牌型AB中
	/// </summary>
	public class CheckerPokerSliceAB : IPokerTypeChecker {
		
		/// <summary>
		/// 牌型编号 </summary>
		private int _pokerType;
		
		/// <summary>
		 /// 检查器:排除掉firstChecker的牌，然后在将剩余的牌endChecker检查
		 /// </summary>
		private IPokerTypeChecker firstChecker;
		
		/// <summary>
		 /// 检查器:排除掉firstChecker的牌，然后在将剩余的牌endChecker检查。只有剩余的牌正确，才返回结果。
		 /// </summary>
		private IPokerTypeChecker endChecker;
		
		/// <summary>
		 /// 返回第一个类型。
		 /// </summary>
		private bool resultFirstMode;

		/// <summary>
		 /// 只返回正确结果。
		 /// </summary>
		private bool onlyMode;
 
		
		/// <summary>
		/// 牌型检查器
		/// </summary>
		/// <param name="pokerType"></param>
		/// <param name="firstChecker"></param>
		/// <param name="endChecker"></param>
		/// <param name="resultFirstMode"></param>
		public CheckerPokerSliceAB(int pokerType,IPokerTypeChecker firstChecker,
				IPokerTypeChecker endChecker,bool resultFirstMode,bool onlyMode){
			this._pokerType=pokerType;
			this.firstChecker=firstChecker;
			this.endChecker=endChecker;
			this.resultFirstMode=resultFirstMode;
			this.onlyMode=onlyMode;
		}
		
		public int getPokerType() {
			return _pokerType;
		}
		
		public PokerType check(short[] sortedPokers, IPokerAccount ps) {
			return check(sortedPokers,ps,0,-1,-1);
		}
		
		public PokerType check(short[] sortedPokers, IPokerAccount ps,
				short minPokerCode, int maxPokerTotal, int _minPokerTotal) {
			if(sortedPokers==null || sortedPokers.Length<1){
				return null;
			}
			
			PokerType[] firstTypes = null;
			if(this.firstChecker!=null){
                // All candidates of firstChecker are gathered up front. If there are none, the
                // split cannot exist.
                firstTypes = PokerCheckerUtils.getAllType(this.firstChecker, sortedPokers, ps, true);
				if(firstTypes==null){
					return null;
				}
			}
			
			if(firstTypes!=null){		
				//遍历所有牌型检查剩余牌是否也可以组成
				PokerType[] returnTypes=new PokerType[firstTypes.Length];
				// returnTypes holds at most one entry per candidate, so the candidate count bounds
				// nGenCount.
				int nGenCount=0;
				
				int i=0, len=firstTypes.Length;
				for(; i<len; i++){
					PokerType t = firstTypes[i];
					short[] lastPokers = PokerUtils.getSubPokers(sortedPokers, t.pokers);//除去firstTypes中的牌
					
					// A candidate that uses the whole hand leaves nothing for endChecker and is
					// skipped.
					if(lastPokers==null || lastPokers.Length==0){
						continue;
					}
					
					PokerType resultPokerType=this.endChecker.check(lastPokers, ps);
					if(resultPokerType!=null){
						if(this.onlyMode){
							if(resultFirstMode){
								// The returned object is retyped in place to this checker's type
								// number rather than copied.
								t.type = getPokerType();
								return t;
							}else{
								resultPokerType.type = getPokerType();
								return resultPokerType;
							}
						}else{
							if(resultFirstMode){
								returnTypes[nGenCount] = t;
							}else{
								returnTypes[nGenCount] = resultPokerType;
							}
							nGenCount++;
						}
					}
				}
			
				if(nGenCount>0){//收集了结果
					i = 0 ;
					short[] combingPokers=null;
					for(; i<nGenCount; i++){
						// Only the first nGenCount entries are merged, which skips the unused tail
						// of returnTypes.
						combingPokers=PokerUtils.mergePokers(combingPokers, returnTypes[i].pokers);
					}
					return new PokerType(){type = getPokerType(), pokers=combingPokers};
				}
    
			}
			return null;
		}

	}
}
