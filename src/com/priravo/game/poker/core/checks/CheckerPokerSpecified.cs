/*
 * Collects the cards in a hand that match a fixed list of specified cards, by value, by suit or by
 * both, and returns them when at least _minTotal were found. When xPokerEnable is set, cards that
 * the account reports as wildcards are taken without any comparison. Collection stops once
 * _maxTotal cards are held, provided that cap is not below the minimum. The caller's code floor
 * and count arguments are not consulted.
 */
using System;

namespace com.priravo.game.poker.core.checks
{
	/// <summary>
	/// 指定牌检查类 
	/// </summary>
	public class CheckerPokerSpecified : IPokerTypeChecker {
		
		/// <summary>
		/// 牌型编号 </summary>
		private int _pokerType;
		
		/// <summary>
		 /// 最小检查牌数
		 /// </summary>
		private int _minTotal;
		
		/// <summary>
		 /// 最大检查牌数
		 /// </summary>
		private int _maxTotal;

		/// <summary>
		 /// 指定牌
		 /// </summary>
		private short[] _specifiedPokers;
		
		/// <summary>
		 /// 类似于万能牌的功效，当检查到集合中包含这种牌时，直接归为指定牌
		 /// </summary>
		public bool xPokerEnable;

		/// <summary>
		 /// 是否按牌值比较
		 /// </summary>
		private bool checkNumMode=true;
		
		/// <summary>
		 /// 是否按花色比较
		 /// </summary>
		private bool checkStyleMode=true;
		
		/// <summary>
		/// 指定牌检查器
		/// </summary>
		/// <param name="pokerType">牌型编号</param>
		/// <param name="minTotal">最小检查牌数</param>
		/// <param name="maxTotal">最大检查牌数</param>
		/// <param name="specifiedPokers">specifiedPokers</param>
		public CheckerPokerSpecified(int pokerType,int minTotal, int maxTotal,
				short[] specifiedPokers){
			this._pokerType=pokerType;
			this._minTotal=minTotal;
			this._maxTotal=maxTotal;
			this._specifiedPokers=specifiedPokers;
		}
		
		/// <summary>
		/// 指定牌检查器
		/// </summary>
		/// <param name="pokerType">牌型编号</param>
		/// <param name="minTotal">最小检查牌数</param>
		/// <param name="maxTotal">最大检查牌数</param>
		/// <param name="specifiedPokers">specifiedPokers</param>
		/// <param name="checkNumMode">是否按牌值比较</param>
		/// <param name="checkStyleMode">是否按花色比较</param>
		public CheckerPokerSpecified(int pokerType,int minTotal, int maxTotal, 
				short[] specifiedPokers,bool checkNumMode,bool checkStyleMode){
			this._pokerType=pokerType;
			this._minTotal=minTotal;
			this._maxTotal=maxTotal;
			this._specifiedPokers=specifiedPokers;
			this.checkNumMode=checkNumMode;
			this.checkStyleMode=checkStyleMode;
		}
		
		public int getPokerType() {
			return _pokerType;
		}
		
		public PokerType check(short[] sortedPokers, IPokerAccount ps) {
			return check(sortedPokers,ps,0,-1,0);
		}
		
		public PokerType check(short[] sortedPokers, IPokerAccount ps,
				short minPokerCode, int maxPokerTotal, int minPokerTotal) {
			if(sortedPokers==null || sortedPokers.Length<this._minTotal){//正常的检查顺序排除
				return null;
			}
			
			
			int tmpLen=sortedPokers.Length;
			// A cap below the minimum, such as -1, means no cap. For example, min 2 and max 3 on a
			// 5-card hand give a 3-slot buffer.
			if(this._maxTotal>=this._minTotal){
				tmpLen=System.Math.Min(sortedPokers.Length, this._maxTotal);
			}
			//合理的牌集合
			short[] newPokers=new short[tmpLen];
			int n=0;
			int i=0,len=sortedPokers.Length;
			short ioDPoker;
			short spDPoker;
			int specifiedPokerValue,pokerValue;
			int specifiedStyle,style;
			int m=0,spLen=this._specifiedPokers.Length;
			
			for(; i<len; i++){
				ioDPoker=sortedPokers[i];
				
				//万能牌支持
				if(this.xPokerEnable && ps.isXpoker(ioDPoker)){
					newPokers[n]=ioDPoker;
					n++;
					continue;
				}
				
				pokerValue = Poker.getPokerValue(ioDPoker);
				style = Poker.getPokerStyle(ioDPoker);
				// Each hand card is compared with the specified cards until one matches, and the
				// break keeps it from being added twice.
				m=0;
				for(; m<spLen; m++){
					spDPoker=this._specifiedPokers[m];
					specifiedPokerValue=Poker.getPokerValue(spDPoker);
					specifiedStyle=Poker.getPokerStyle(spDPoker);
					if(this.checkNumMode && this.checkStyleMode){
						if(specifiedStyle==style && specifiedPokerValue==pokerValue){
							newPokers[n]=ioDPoker;
							n++;
							break;
						}
						continue;
					}else{
						
						//花色比较优先
						if(this.checkStyleMode){
							if(specifiedStyle==style){
								//比较成功
								newPokers[n]=ioDPoker;
								n++;
								break;
							}
							continue;
						}else{
							if(this.checkNumMode && specifiedPokerValue==pokerValue){
								//比较成功
								newPokers[n]=ioDPoker;
								n++;
								break;
							}
						}
					}
				}
				
				// Scanning stops once the buffer is full, so later matches are dropped. For
				// example, 4 matches with a cap of 3 return the first 3 in hand order.
				if(n==newPokers.Length){
					break;
				}
			}
			
			
			if(n>=this._minTotal){//ok
				short[] newPokers2;
				// A full buffer is returned as it is. Otherwise it is trimmed to the n cards
				// found.
				if(n==newPokers.Length){
					newPokers2=newPokers;
				}else{
					newPokers2=new short[n];
					Array.ConstrainedCopy(newPokers, 0, newPokers2, 0, n);
				}
				
				return new PokerType(){type=this._pokerType,pokers=newPokers2};
			}
			
			return null;
		}

	}
}
