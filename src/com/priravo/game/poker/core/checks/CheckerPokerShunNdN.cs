/*
 * Builds a run of same-rank groups plus extra attached cards. It sizes the run's cap so room is
 * left for the attachments, finds the run with PokerUtils.getShunDui, and then picks attachments
 * from the cards outside the run with PokerUtils.getSinglePokers. setAllowDaiAnyPice switches
 * between a per-group attachment count and a fixed one and recomputes _minTotal, so it belongs
 * between construction and checking. The returned cards are the run followed by the attachments.
 */
using System;

namespace com.priravo.game.poker.core.checks
{
	
	/// <summary>
	/// 顺子夹杂N张相等(或者左右相互独立)的牌，检查类 
	/// </summary>
	public class CheckerPokerShunNdN : IPokerTypeChecker {
		
		/// <summary>
		/// 牌型编号 </summary>
		private int _pokerType;
		
		/// <summary>
		 /// 最小检查牌数
		 /// </summary>
		private int _minTotal=8; 

		/// <summary>
		 /// 顺子中每张牌的重复数目
		 /// </summary>
		public int shunNSame=3;
		
		/// <summary>
		 /// 顺子的最小牌数
		 /// </summary>
		public int minShun=2;
		
		/// <summary>
		 /// 顺子中搭配的单牌数目(小于分别指可搭配的牌值)
		 /// </summary>
		public int daiOneMinNum=1;
		
		/// <summary>
		 /// 顺子中搭配的单牌数目
		 /// </summary>
		public int daiOneMaxNum=1;
		
		/// <summary>
		 /// 是否允许搭牌,否则为-1,允许为大于0的值，使用该值，和setAllowDaiAnyPice搭配使用
		 /// </summary>
		private int allowDaiAnyPice=-1;

		/// <summary>
		 /// 单牌依据所有的牌来确定搭牌数目,但是必须比daiOneMinNum大
		 /// </summary>
		public bool useAllPokerMode=true;

		public CheckerPokerShunNdN(int pokerType,int shunNSame,int minShun,int daiOneMinNum,int daiOneMaxNum){
			this._pokerType=pokerType;
			this.shunNSame=shunNSame;
			this.minShun=minShun;
			this.daiOneMinNum=daiOneMinNum;
			this.daiOneMaxNum=daiOneMaxNum;
			
			// Example: 3 cards per group, 2 groups and 1 attachment each gives 3*2+2*1 = 8.
			this._minTotal=this.shunNSame*this.minShun+this.minShun*this.daiOneMinNum;
		}

		public void setAllowDaiAnyPice(int n)
		{
			this.allowDaiAnyPice = n;
			
			if(this.allowDaiAnyPice>0){
				// Example: 3 per group, 2 groups and n = 2 gives 6+2 = 8; a value of 0 or below
				// falls back to the per-group formula.
				this._minTotal=this.shunNSame*this.minShun+this.allowDaiAnyPice;
			}else{
				this._minTotal=this.shunNSame*this.minShun+this.minShun*this.daiOneMinNum;
			}
		}

		public int getPokerType() {
			return _pokerType;
		}
		
		public PokerType check(short[] sortedPokers, IPokerAccount ps) {
			return check(sortedPokers,ps,0,-1,-1);
		}
		
		public PokerType check(short[] sortedPokers, IPokerAccount ps,
				short minPokerCode, int maxPokerTotal, int _minPokerTotal) {

			if(maxPokerTotal<=0 && sortedPokers!=null){
				maxPokerTotal = sortedPokers.Length;
			}
			int _minTotal=System.Math.Max(this._minTotal,_minPokerTotal);
			
			if(sortedPokers==null || sortedPokers.Length<_minTotal){
				return null;
			}

			int _shunMinTotal = minShun*shunNSame;
			int thisTheMaxPokerTotal = maxPokerTotal;

			//连队白搭配一张武牌支持
			int _daiOnePokerTotal=0;
			if(this.allowDaiAnyPice>0){
				_daiOnePokerTotal = this.allowDaiAnyPice;
			}

			//单牌最大数目的要求
			int daiOneMaxTotal;
			//连队白搭配一张武牌支持 >=0
			if(maxPokerTotal<=0){
				daiOneMaxTotal = -1;
			}
			else if(allowDaiAnyPice>0){
			daiOneMaxTotal = maxPokerTotal - (_daiOnePokerTotal);
			}else{
				// Example: cap 10, 3 per group and 1 attachment each gives 10/4 = 2 groups, times
				// 3 = 6 run cards, which leaves room for the attachments.
				daiOneMaxTotal = maxPokerTotal / (shunNSame+daiOneMinNum) * shunNSame;
			}

			short[] shunPokers=
					PokerUtils.getShunDui(sortedPokers, _shunMinTotal, ps, daiOneMaxTotal,minPokerCode,shunNSame);
			
			if(shunPokers!=null){
				// nDaiMax is the attachment ceiling. For example, 2 groups with daiOneMaxNum 1
				// allow 2 extra cards.
				int sTotal = shunPokers.Length/shunNSame;
				int nDaiMax=sTotal*this.daiOneMaxNum;
				short[] leftCards=PokerUtils.getSubPokers(sortedPokers, shunPokers);
				
				if(this.allowDaiAnyPice<0){
					//误区 避免将所有其他牌当成带单牌
					_daiOnePokerTotal = sTotal * this.daiOneMinNum;
				}else{
					// A value of exactly 0 also takes this branch. With useAllPokerMode off, the
					// lower bound stays as set above.
					if(this.useAllPokerMode){
						_daiOnePokerTotal = System.Math.Max(nDaiMax,leftCards.Length);
					}
				}
				
				short[] leftPs=PokerUtils.getSinglePokers(leftCards, ps, 0, _daiOnePokerTotal, nDaiMax);
				int nLenChuPai;
				// When no selection comes back, the first cards of the leftover array are taken
				// instead, at most nDaiMax of them. For example, 4 leftovers with a ceiling of 2
				// attach the first 2.
				if(leftPs==null){
					leftPs=leftCards;
					nLenChuPai=System.Math.Min(nDaiMax,leftPs.Length);
				}else{
					nLenChuPai = leftPs.Length;
				}

				short[] rets=new short[shunPokers.Length+nLenChuPai];
				Array.ConstrainedCopy(shunPokers, 0, rets, 0, shunPokers.Length);
				Array.ConstrainedCopy(leftPs, 0, rets, shunPokers.Length, nLenChuPai);

				PokerType pt=new PokerType();
				pt.pokers=rets;
				pt.type=this._pokerType;
				return pt;
			}
			
			return null;
		}

	}
}
