/*
 * Builds every fixed-length run from a longer ordered run, then adds variants in which one card is
 * swapped for a matching discarded card. getAllShun cuts the windows, replaceDisPokers tries each
 * discard against each window, and checkReplace makes the single substitution on a copy, so the
 * input arrays are not written to.
 */
using System.Collections.Generic;
using UnityEngine;

namespace com.priravo.game.poker.core{
	public class PokerShunUtils
	{
		public PokerShunUtils () {
		}
		
		/// <summary>
		/// 获取顺子
		/// </summary>
		public static PokerType[] getAllShun(short[] shun, int shunTotal, int shunSame, short[] disPokers,bool tongHuaMode, int pokerType){
			if(shun != null){
				int fromIndex = 0;
				int endIndex = shun.Length;
				
				// Windows step by shunSame cards. Example: 12 cards with shunTotal 3 and shunSame
				// 2 give 6 cards per window and 1+(12-6)/2 = 4 windows, starting at 0, 2, 4 and 6.
				// shun must hold at least pokerCount cards for total to stay positive.
				int pokerCount = shunTotal*shunSame;
				int total = 1+(endIndex-pokerCount)/shunSame;
				PokerType[] pts = new PokerType[total];
				for(;fromIndex<total; fromIndex++){
					PokerType pt = new PokerType ();
					pt.type = pokerType;
					short[] newPokers = new short[pokerCount];
					System.Array.ConstrainedCopy(shun,fromIndex*shunSame,newPokers,0,pokerCount);
					
					pt.pokers = newPokers;
					
					pts[fromIndex] = pt;
				}
				
				// Replacement variants are appended after the plain windows; when there are none,
				// merge gets null and returns pts itself.
				PokerType[] replacePs = replaceDisPokers(pts, disPokers, tongHuaMode);
				
				return PokerTypeUtils.merge(pts, replacePs);
				
			}
			return null;
		}
		
		/// <summary>
		/// 从中央扔牌中寻找可以替换的牌
		/// </summary>
		public static PokerType[] replaceDisPokers(PokerType[] pokerTypes, short[] disPokers, bool tongHuaMode){
			if(pokerTypes !=null && disPokers != null){
				int dpIndex = 0;
				int dpTotal = disPokers.Length;
				int pIndex = 0;
				int pTotal = pokerTypes.Length;
				List<PokerType> pList = new List<PokerType>();
				for(; dpIndex<dpTotal; dpIndex++){
					// 废弃的牌
					pIndex = 0;
					short disPoker = disPokers[dpIndex];
					// pIndex is reset for each discard, so results come grouped first by discard,
					// then by window.
					for(; pIndex<pTotal; pIndex++){
						// 顺子
						PokerType pTyper = pokerTypes[pIndex];
						short[] newPokers = checkReplace(pTyper.pokers, disPoker, tongHuaMode);
						if(newPokers != null){
							PokerType rsPokerType = new PokerType();
							rsPokerType.type = pTyper.type;
							rsPokerType.pokers = newPokers;
							pList.Add(rsPokerType);
						}
					}
				}
				if(pList.Count > 0){
					return pList.ToArray();
				}
			}
			return null;
		}
		
		/// <summary>
		/// 检查是否可以替换牌
		/// </summary>
		public static short[] checkReplace(short[] pokers, short poker, bool tongHuaMode){
			if(pokers !=null){
				int index = 0;
				int total = pokers.Length;
				int pokerNumber = Poker.getPokerValue(poker);
				short pokerType = Poker.getPokerStyle(poker);
				int replaceIndex = -1;
				// Only the first card of equal value (and, in tongHua mode, equal suit) is
				// swapped, so one call yields at most one variant.
				for(; index<total; index++){
					short mpoker = pokers[index];
					if(pokerNumber == Poker.getPokerValue(mpoker)){
						// 如果是同花模式，则判断被替换id的牌的花色类型是否与废牌的一致
						if(!tongHuaMode || pokerType == Poker.getPokerStyle(mpoker)){
							replaceIndex = index;
							break;
						}
					}
				}
				
				if(replaceIndex != -1){
					short[] newPokers = new short[total];
					System.Array.ConstrainedCopy(pokers,0,newPokers,0,total);
					newPokers[replaceIndex] = poker;
					return newPokers;
				}
				
			}
			return null;
		}
		
	}
}
