/*
 * Static helpers that find the types a checker can form that involve given cards. The hand and the
 * played cards are merged and sorted with the given sorter. Candidate types come from the
 * inherited getAllTypeIntersection, and the inherited overloads that take a type array then filter
 * those candidates against the played cards.
 */
namespace com.priravo.game.poker.core.checks
{
	/// <summary>
	/// 麻将牌型检查器工具类
	/// </summary>
	public class MajiangCheckerUtils : PokerCheckerUtils {
		
		public MajiangCheckerUtils()
		{
		}

		public static PokerType[] getAllCheckPokerTypes(IPokerTypeChecker checker, PokerSort ps, 
				short[] handPokers, short[] chuPai) {
			short[] allPokers = PokerUtils.mergePokers(handPokers,chuPai);
			// The merged array is sorted before it is passed on as sortedPokers, so the sorter's
			// order holds for the checker.
			Poker.sort(allPokers, ps);
			return getAllContainerPokerTypes(checker, allPokers, ps, chuPai);
		}
		
		public static PokerType[] getAllSameCheckPokerTypes(IPokerTypeChecker checker,
				PokerSort ps, short[] handPokers, short[] chuPai) {
			short[] allPokers = PokerUtils.mergePokers(handPokers,chuPai);
			Poker.sort(allPokers, ps);
			return getAllSameContainerPokerTypes(checker, allPokers, ps, chuPai);
		}
		
		public static PokerType[] getAllContainerPokerTypes(IPokerTypeChecker checker,
				short[] sortedPokers, IPokerAccount ps, short[] containerPokers) {
			PokerType[] pockTypes = getAllTypeIntersection(checker, sortedPokers, ps);
			return getAllContainerPokerTypes(pockTypes, ps, containerPokers);
		}
		
		public static PokerType[] getAllSameContainerPokerTypes(IPokerTypeChecker checker,
				short[] sortedPokers, IPokerAccount ps, short[] containerPokers) {
			PokerType[] pockTypes = getAllTypeIntersection(checker, sortedPokers, ps);
			return getAllSameContainerPokerTypes(pockTypes, ps, containerPokers);
		}
 
	}
}
