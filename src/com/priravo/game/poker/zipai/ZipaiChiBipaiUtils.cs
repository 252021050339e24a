/*
 * Finds the ways an offered card can be taken into the hand. The hand is first stripped of
 * type-128 and type-32 groups. Next, getAllZipaiChiTypes2 builds candidate groups around the
 * offer. Finally, getAllChiAblePokerTypes keeps only the candidates after which any further copy
 * of that card in the hand can itself be taken the same way.
 */
using com.priravo.game.poker.core;
using com.priravo.game.poker.core.checks;

namespace com.priravo.game.poker.zipai
{
	/**
	 * 吃牌、比牌的牌型查找
	 */
	public class ZipaiChiBipaiUtils
	{
		public ZipaiChiBipaiUtils()
		{
		}

		public static PokerType[] checkGetAllChiBiTypes(short[] sortedPokers, PokerSort ps, short[] containerPokers){
			short[] handPokers = removeTi(sortedPokers, ps);
			handPokers = removeKan(handPokers, ps);
			return getAllChiAblePokerTypes(handPokers, containerPokers, ps);
		}

		/**
		 * 获取可吃的牌型，吃完后手上还有同样的牌时必须能继续比牌
		 */
		public static PokerType[] getAllChiAblePokerTypes(short[] handPokers, short[] chiPoker, PokerSort ps){
			PokerType[] chiTypes = null;
			chiTypes = getAllZipaiChiTypes2(handPokers, ps, chiPoker);
			if(chiTypes != null){
				int i = 0;
				int len = chiTypes.Length;
				PokerType pType;
				PokerType[] ableTypes = new PokerType[len];
				int ableCount = 0;
				short[] leftPokers;
				bool able = false;
				for(; i < len; i++){
					pType = chiTypes[i];
					leftPokers = PokerUtils.getSubPokers2(handPokers, pType.pokers);
					able = false;
					// After the candidate's cards leave the hand, any card still held that matches
					// chiPoker[0] must pass a recursive call with those cards as the offer, or the
					// candidate is dropped. With no such card, the candidate is kept at once.
					short[] samePokers = PokerUtils.findFirstSame(leftPokers, chiPoker[0], ps);
					if(samePokers != null){
						leftPokers = PokerUtils.getSubPokers(leftPokers, samePokers);
						if(getAllChiAblePokerTypes(leftPokers, samePokers, ps) != null){
							able = true;
						}
					}else{
						able = true;
					}
					if(able){
						ableTypes[ableCount] = pType;
						ableCount++;
					}
				}
				// The buffer is returned as is only when every candidate passed; otherwise a
				// trimmed copy is returned, and null when none passed.
				if(ableCount > 0){
					if(ableCount == ableTypes.Length)
						return ableTypes;
					PokerType[] result = new PokerType[ableCount];
					System.Array.ConstrainedCopy(ableTypes, 0, result, 0, ableCount);
					return result;
				}
			}
			return null;
		}

		public static short[] removeKan(short[] sortedPokers, PokerSort ps){
			short[] result = sortedPokers;
			// Removes the cards of every type-32 group found; with none found, the input array
			// comes back unchanged.
			PokerType[] kanTypes = PokerCheckerUtils.getAllType(ZipaiTypeChecker.instance.getChecker(32), sortedPokers, ps);
			if(kanTypes != null){
				short[] kanPokers = PokerTypeUtils.getPokersByPokerTypes(kanTypes);
				result = PokerUtils.getSubPokers(result, kanPokers);
			}
			return result;
		}

		public static short[] removeTi(short[] sortedPokers, PokerSort ps){
			short[] result = sortedPokers;
			// Works like removeKan, with the type-128 checker.
			PokerType[] tiTypes = PokerCheckerUtils.getAllType(ZipaiTypeChecker.instance.getChecker(128), sortedPokers, ps);
			if(tiTypes != null){
				short[] tiPokers = PokerTypeUtils.getPokersByPokerTypes(tiTypes);
				result = PokerUtils.getSubPokers(result, tiPokers);
			}
			return result;
		}

		public static PokerType[] getAllZipaiChiTypes(short[] sortedPokers, PokerSort ps, short[] containerPokers){
			short[] handPokers = removeTi(sortedPokers, ps);
			handPokers = removeKan(handPokers, ps);
			return getAllZipaiChiTypes2(handPokers, ps, containerPokers);
		}

		public static PokerType[] getAllZipaiChiTypes2(short[] sortedPokers, PokerSort ps, short[] containerPokers){
			short[] handPokers = sortedPokers;
			// Same-value candidates: the hand cards matching the offer, merged with it, are
			// checked against masks 514, 516, 515, 513 and 64. The results are then filtered by
			// getAllSameContainerPokerTypes against the offered cards.
			short[] samePokers = PokerUtils.getSubSamePokers(handPokers, containerPokers, ZipaiSort.ZipaiSorter);
			samePokers = PokerUtils.mergePokers(samePokers, containerPokers);
			Poker.sort(samePokers, ps);
			IPokerTypeChecker[] checkers = ZipaiTypeChecker.instance.getCheckers(new int[]{514, 516, 515, 513, 64});
			PokerType[] sameTypes = PokerCheckerUtils.getAllType(checkers, samePokers, ps, true);
			sameTypes = PokerCheckerUtils.getAllSameContainerPokerTypes(sameTypes, ps, containerPokers);

			// When the hand holds a pair of the first offered card, the hand is recomputed with
			// getSubSamePokers and pair[0] is merged back in. This happens before the type-256
			// groups are searched over hand plus offer.
			short[] pair = PokerUtils.findFirstSame(handPokers, containerPokers[0], ps, 2, 0);
			if(pair != null){
				handPokers = PokerUtils.getSubSamePokers(handPokers, containerPokers, ps);
				handPokers = PokerUtils.mergePokers(handPokers, new short[]{pair[0]});
			}
			short[] allPokers = PokerUtils.mergePokers(handPokers, containerPokers);
			Poker.sort(allPokers, ps);
			PokerType[] replaceTypes = PokerCheckerUtils.getAllType(ZipaiTypeChecker.instance.getChecker(256), allPokers, ps, true);
			replaceTypes = PokerCheckerUtils.getAllContainerSameReplacePokerTypes(replaceTypes, ps, containerPokers);
			PokerTest.printPokerTypes(replaceTypes);

			// Both candidate lists are merged and then passed through filterSame.
			PokerType[] result = PokerTypeUtils.merge(replaceTypes, sameTypes);
			result = PokerCheckerUtils.filterSame(result, ps);
			return result;
		}
	}
}
