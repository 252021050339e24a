/*
 * Finds poker groups in a sorted hand by running type checkers over it and taking each found
 * group's cards out before the next search. getAllType repeatedly asks one IPokerTypeChecker for a
 * group on the shrinking remainder. getAllAvailablePokerTypes walks a list of type ids through the
 * AbstractPokerTypeChecker, optionally grows short groups with leftover cards through
 * appandPokerType, and finally packs whatever is left. The other helpers filter group arrays by
 * duplicate or contained cards, and one of them edits the groups it is given in place.
 */
using System;

namespace com.priravo.game.poker.core.checks
{
	public class PokerCheckerUtils
	{
		public PokerCheckerUtils ()
		{
		}
		
		
		/**
		 * 获取当前可用牌组合。多选一的牌组合。
		 * types 每一个位置上可用的牌组合检测器。
		 * appendTypes可用于合并的牌组合。
		 * */
		public static PokerType[] getAllAvailablePokerTypes (short[] sortedPokers, IPokerAccount ps, int[] types, int[] appendTypes, AbstractPokerTypeChecker checker)
		{
			// A limit of -1 means the append step is skipped and all leftovers end up in one
			// untyped group.
			return getAllAvailablePokerTypes (sortedPokers,ps, types, appendTypes, checker, -1);
		}
		
		/**
		 *
		 * otherTypeMaxPokerTotal 最大牌总数。
		 *  < 0时 表示最大牌总数？ 
		 *  == 0表示 其他牌不可用。
		 * */
		public static PokerType[] getAllAvailablePokerTypes (short[] sortedPokers, IPokerAccount ps, int[] types, int[] appendTypes, AbstractPokerTypeChecker checker, int otherTypeMaxPokerTotal)
		{
			// The same value limits both the append size and the leftover chunk size. For example,
			// 3 lets short groups grow to 3 cards and cuts leftovers into groups of at most 3.
			return getAllAvailablePokerTypes (sortedPokers, ps, types, appendTypes, checker, otherTypeMaxPokerTotal, otherTypeMaxPokerTotal);
		}
	
		public static PokerType[] getAllAvailablePokerTypes (short[] sortedPokers, IPokerAccount ps, int[] types, int[] appendTypes, AbstractPokerTypeChecker checker, int otherTypeMaxPokerTotal, int appandTotal)
		{
			if (sortedPokers == null) {
				return null;
			}
		
			// The array is sized to the hand length to hold the results, and index counts the
			// slots used, which decides the trimmed result at the end.
			PokerType[] allTypes = new PokerType[sortedPokers.Length];
			
			PokerType[] modeTypes;
            PokerType pokerType;
			
			short[] temp = sortedPokers;
			
			int a = 0, b;
			int index = 0;
			
			int j, k, type;
			
			// Types are tried in the given order, so earlier types claim cards first. Each group's
			// cards are removed from temp here because getAllType shrinks only its own local copy.
			// The loop stops once no card is left.
			for (b = types.Length; a < b; a++) {
				type = types [a];
				
				modeTypes = getAllType (checker.getChecker (type), temp, ps);

                if (modeTypes != null) {
					for (j = 0, k = modeTypes.Length; j < k; j++) {
						
                        allTypes[index] = pokerType = modeTypes[j];
						index++;
						
						temp = PokerUtils.getSubPokers (temp, pokerType.pokers);
					}
				}
				
				if (temp == null || temp.Length == 0) {
					break;
				}
			}
			
			// In the append step, only groups shorter than appandTotal are offered leftover cards,
			// in the order the groups were found. The step stops as soon as the leftovers run out.
			if (appandTotal > 0) {
				
				a = 0;
				
				for (; a < index; a++) {
					pokerType = allTypes [a];
					
					if (pokerType != null && pokerType.pokers != null && pokerType.pokers.Length < appandTotal) {
						if (temp == null || temp.Length == 0) {
							break;
						}
						
						temp = appandPokerType (ps, appendTypes, checker,pokerType, temp, appandTotal);
					}
				}
			}
			
			// In the leftover step, 0 drops the leftovers, a negative value keeps them as one
			// PokerType whose type is not set, and a positive value cuts them into chunks; for
			// example, 7 leftovers with a limit of 3 become groups of 3, 3 and 1.
			if (otherTypeMaxPokerTotal != 0) {
				if (temp != null && temp.Length > 0) {
					if (otherTypeMaxPokerTotal <=  0) {
						pokerType = new PokerType ();
						pokerType.pokers = temp;
						
						allTypes [index] = pokerType;
						index++;
						
					} else {
						short[] tempPokers = null;
                        while (temp != null) {
                            pokerType = new PokerType();
                            if (temp.Length > otherTypeMaxPokerTotal) {
                                tempPokers = new short[otherTypeMaxPokerTotal];
                                Array.ConstrainedCopy(temp, 0, tempPokers, 0, otherTypeMaxPokerTotal);

                                short[] arr = temp;
                                temp = new short[temp.Length - otherTypeMaxPokerTotal];
                                Array.ConstrainedCopy(arr, otherTypeMaxPokerTotal, temp, 0, temp.Length);
                            } else {
                                tempPokers = temp;
                                temp = null;
                            }
                            pokerType.pokers = tempPokers;
                            allTypes[index] = pokerType;
                            index++;
						}
					}
				}
			}
			
			// Returns a trimmed copy, or null when no group was found and no leftovers were kept.
			if (index > 0) {
                PokerType[] results = new PokerType[index];
				Array.ConstrainedCopy (allTypes, 0, results, 0, index);
				return results;
			}
			return null;
		}
		
		/// <summary>
		/// Grows pType one card at a time. For each leftover card and each append type, the card is
		/// merged into the group, the merge is sorted (ps must also be a PokerSort for the cast),
		/// and that type's checker is run on it. The first result that contains the card is
		/// committed by replacing pType.pokers in place and removing the card from the leftovers,
		/// and then the search restarts. It returns the leftovers when no card fits, and null when
		/// none remain.
		/// </summary>
		private static  short[] appandPokerType (IPokerAccount ps, int[] types, AbstractPokerTypeChecker checker, PokerType pType, short[] tempPokers, int maxTotal)
		{
			if (pType == null) {
				return tempPokers;
			}
			
			if (tempPokers == null || tempPokers.Length == 0) {
				return null;
			}

			// Recursion ends at maxTotal, so a 2-card group with maxTotal 4 takes at most two
			// cards.
			if (pType.pokers.Length < maxTotal) {
				int a = 0, b = tempPokers.Length;
				
				for (; a < b; a++) {
					short[] tempPoker = new short[]{tempPokers [a]};
					
					for(int c=0, d=types.Length; c<d; c++)
					{
						int type = types [c];
						
						short[] mergerPokers = PokerUtils.mergePokers (pType.pokers, tempPoker);
						
						Poker.sort(mergerPokers, (PokerSort)ps);
						
						
						PokerType[] allTypes = PokerCheckerUtils.getAllType(checker.getChecker(type), mergerPokers, ps);
						
						if(allTypes != null)
						{
							
							//可合并的牌组
							PokerType[] containerTyps = PokerCheckerUtils.getAllContainerPokerTypes(allTypes, ps,tempPoker);
							
							if(containerTyps != null)
							{
								
								//////////////最终处理。。。。
								pType.pokers = mergerPokers;
								
								tempPokers = PokerUtils.getSubPokers(tempPokers, tempPoker);
								
								//////////////处理结束
								
								return appandPokerType(ps, types, checker, pType, tempPokers, maxTotal);
							}
						}
					}
				}
				
			}
				
			return tempPokers;
		}
		
		/**
		 * 检测，一个牌能否和一牌组合。（同花，顺 不检测）. 
		 * */
		private static bool checkMixPokerType (IPokerAccount ps, int[] types, AbstractPokerTypeChecker checker, PokerType pType, short poker)
		{
			int i = 0, total = pType.pokers.Length;
			for (; i < total; i++) {
				
			}
			return false;
		}
	
		/**
		 * 牌相加
		 * */
		public static PokerType[] merge (PokerType[] arr1, PokerType[] arr2)
		{
			return PokerTypeUtils.merge(arr1,arr2);
		}
		/**
		 * 过滤相同的牌
		 * */
		public static PokerType[] filterSame (PokerType[] pTypes, IPokerAccount ps)
		{
			if (pTypes == null) {
				return null;
			}
			
			if(pTypes.Length == 1){
				return pTypes;
			}
			
			PokerType temp1, temp2;
			
			PokerType[] temps = new PokerType[pTypes.Length];
			
			int index = 0;
			
			temp2 = null;
			temp1 = null;
			
			int a = 0, b = pTypes.Length;
			
			int j;
			
			bool isConti = false;
			
			for (; a < b; a++) {
				j = 0;
				temp1 = pTypes [a];
				
				isConti = false;
				for (; j < a; j++) {
					temp2 = pTypes [j];
					
					if (isSame (temp1, temp2, ps)) {
						isConti = true;
						break;
					}
				}
				
				if (!isConti) {
					temps [index] = temp1;
					index++;
				}
			}
			
			// With no duplicates, the working array is returned whole; it is a new array, not
			// pTypes.
			if (temps.Length == index) {
				return temps;
			}
			
			PokerType[] results = new PokerType[index];
			
			Array.ConstrainedCopy (temps, 0, results, 0, index);
			
			return results;
		
		}
		
		
		public static bool isSame (PokerType p1, PokerType p2, IPokerAccount ps)
		{
			if (p1 == null || p2 == null) {
				return false;
			}
			
			return PokerUtils.equalSame (p1.pokers, p2.pokers, ps);
		}
		
		/// <summary>
		/// Each checker runs on the full hand rather than on what earlier checkers left, so groups
		/// from different checkers may share cards. Results are accumulated through merge, starting
		/// from null.
		/// </summary>
		public static PokerType[] getAllType (IPokerTypeChecker[] checkers, short[] sortedPokers, IPokerAccount ps,bool allowIntersection)
		{
			PokerType[] results = null;
			PokerType[] temp = null;
			IPokerTypeChecker mTC;
			
			for (int a =0, b = checkers.Length; a<b; a++) {
				mTC = checkers [a];
				temp = getAllType (mTC, sortedPokers, ps,allowIntersection);
				results = merge (results, temp);
			}
			
			return results;
		}
		
		public static PokerType[] getAllType (IPokerTypeChecker checker, short[] sortedPokers, IPokerAccount ps)
		{
			return getAllType(checker,sortedPokers,ps,false);
		}
		/***
		 *交集并发型的检测器查找所有适合组合 
		 * ***/
		public static PokerType[] getAllTypeIntersection (IPokerTypeChecker checker, short[] sortedPokers, IPokerAccount ps)
		{
			return getAllType (checker, sortedPokers, ps, true);
		}

		public static PokerType[] getAllTypeIntersection2(IPokerTypeChecker checker, short[] sortedPokers, IPokerAccount ps)
		{
			return getAllType2(checker, sortedPokers, ps, true);
		}
		
		/// <summary>
		/// Asks the checker for a group on the remaining cards until it returns null. The results
		/// array is sized to the hand, which is the most groups it can hold.
		/// </summary>
		public static PokerType[] getAllType (IPokerTypeChecker checker, short[] sortedPokers, IPokerAccount ps, bool allowIntersection)
		{
			PokerType[] results = new PokerType[sortedPokers.Length];
			int index = 0;
			short[] temp = sortedPokers;
			
			PokerType modePokerType = null;
			
			while ((modePokerType = checker.check (temp, ps)) != null) {
				results [index] = modePokerType;
				index++;
				
				//根据是否为交集型的检测器配置，决定下一次是否能重复取牌
				if (allowIntersection) {
					// Intersection mode shrinks the hand through indexSlicePokers, keyed on the
					// group's first card, rather than removing the whole group.
					temp = PokerUtils.indexSlicePokers(temp, modePokerType.pokers[0]);
				} else {
					temp = PokerUtils.getSubPokers (temp, modePokerType.pokers);
				}
			}
			
			if (index > 0) {
				PokerType[] tempResults = new PokerType[index];
				Array.ConstrainedCopy (results, 0, tempResults, 0, index);
				return tempResults;
			}
			
			return null;
		}

		/// <summary>
		/// Runs the same loop as getAllType, but a null checker yields null and intersection mode
		/// removes exactly the group's first card. For example, on cards [a, b, c, d] with group
		/// [a, b, c], the next search sees [b, c, d], or only [d] when intersection is off.
		/// </summary>
		public static PokerType[] getAllType2(IPokerTypeChecker checker, short[] sortedPokers, IPokerAccount ps, bool allowIntersection)
		{
			if(checker == null) {
				return null;
			}
			PokerType[] results = new PokerType[sortedPokers.Length];
			int index = 0;
			short[] temp = sortedPokers;
			
			PokerType modePokerType = null;
			
			while ((modePokerType = checker.check (temp, ps)) != null) {
				results [index] = modePokerType;
				index++;
				
				//根据是否为交集型的检测器配置，决定下一次是否能重复取牌
				if (allowIntersection) {
					temp = PokerUtils.getSubPokers (temp, new short[]{modePokerType.pokers[0]});
				} else {
					temp = PokerUtils.getSubPokers (temp, modePokerType.pokers);
				}
			}
			
			if (index > 0) {
				PokerType[] tempResults = new PokerType[index];
				Array.ConstrainedCopy (results, 0, tempResults, 0, index);
				return tempResults;
			}
			
			return null;
		}
		
		/// <summary>
		/// Keeps the groups that PokerUtils.contianerSame accepts for containerPokers under ps.
		/// Entries of allTypes must be non-null, and null is returned when allTypes is null or
		/// nothing matches.
		/// </summary>
		public static PokerType[] getAllSameContainerPokerTypes(PokerType[] allTypes, IPokerAccount ps,short[]  containerPokers)
		{
			if(allTypes != null)
			{
				int i=0, total = allTypes.Length;
				
				PokerType[] results = new PokerType[total];
				
				int index = 0;
				
				for (; i<total;i++)
				{
					if(PokerUtils.contianerSame(allTypes[i].pokers,containerPokers, ps))
					{
						results[index] = allTypes[i];
						index++;
					}
				}
				
				if(index > 0)
				{
					PokerType[] rTypes = new PokerType[index];
					
					Array.ConstrainedCopy(results,0,rTypes,0,index);
					
					return rTypes;
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Applies the same filter using PokerUtils.contianer, which takes no IPokerAccount.
		/// appandPokerType relies on it to confirm that a found group holds the appended card.
		/// </summary>
		public static PokerType[] getAllContainerPokerTypes(PokerType[] allTypes, IPokerAccount ps,short[]  containerPokers)
		{
			if(allTypes != null)
			{
				int i=0, total = allTypes.Length;
				
				PokerType[] results = new PokerType[total];
				
				int index = 0;
				
				for (; i<total;i++)
				{
					if(PokerUtils.contianer(allTypes[i].pokers,containerPokers))
					{
						results[index] = allTypes[i];
						index++;
					}
				}
				
				if(index > 0)
				{
					PokerType[] rTypes = new PokerType[index];
					
					Array.ConstrainedCopy(results,0,rTypes,0,index);
					
					return rTypes;
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Keeps the same groups as getAllSameContainerPokerTypes, but a group that matches only
		/// through contianerSame has a card swapped by replaceSame using containerPokers[0]. This
		/// edits the given groups' pokers arrays in place.
		/// </summary>
		public static PokerType[] getAllContainerSameReplacePokerTypes(PokerType[] allTypes, IPokerAccount ps,short[]  containerPokers)
		{
			if(allTypes != null)
			{
				int i=0, total = allTypes.Length;
				
				PokerType[] results = new PokerType[total];
				
				int index = 0;
				
				for (; i<total;i++)
				{
					if(PokerUtils.contianerSame(allTypes[i].pokers,containerPokers, ps))
					{
						if(PokerUtils.contianer(allTypes[i].pokers,containerPokers)){
							results[index] = allTypes[i];
							index++;
						}else{
							PokerUtils.replaceSame(allTypes[i].pokers, containerPokers[0], ps);
							results[index] = allTypes[i];
							index++;
						}
					}
				}
				
				if(index > 0)
				{
					PokerType[] rTypes = new PokerType[index];
					
					Array.ConstrainedCopy(results,0,rTypes,0,index);
					
					return rTypes;
				}
			}
			
			return null;
		}
	}
}
