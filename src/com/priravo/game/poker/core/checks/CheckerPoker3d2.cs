/*
 * Builds a three-with-two. It takes three equal cards at or above minPokerCode, then a pair from
 * the remaining cards. The result lays out the three followed by the pair.
 */
using System;

namespace com.priravo.game.poker.core.checks {
  /// <summary>
  /// 三带2
  /// </summary>
  public class CheckerPoker3d2 : IPokerTypeChecker {
	private int _pokerType;
	private int _minTotal = 5;

	public CheckerPoker3d2(int pokerType) {
	  this._pokerType = pokerType;
	}

	public int getPokerType() {
	  return _pokerType;
	}

	//		检查
	public PokerType check(short[] sortedPokers, IPokerAccount ps) {
	  return check(sortedPokers, ps, 0, -1, -1);
	}

	public PokerType check(short[] sortedPokers, IPokerAccount sorter, short minPokerCode, int maxPokerTotal, int _minPokerTotal) {
	  if (sortedPokers == null || sortedPokers.Length < _minTotal) {
		return null;
	  }
	  short[] threes = PokerUtils.getSamePoker(sortedPokers, sorter, 3, 3, minPokerCode);
	  if (threes != null) {
		short[] otherPokers = PokerUtils.getSubPokers(sortedPokers, threes);
		// The pair search uses min code 0, so any pair among the leftovers qualifies. If no pair
		// is found, the check returns null and has no fallback.
		short[] d2Pokers = PokerUtils.getSamePoker(otherPokers, sorter, 2, 2, 0);
		if (d2Pokers == null) {
		  return null;
		}
		short[] resultPokers = new short[5];
		resultPokers[3] = d2Pokers[0];
		resultPokers[4] = d2Pokers[1];
		Array.ConstrainedCopy(threes, 0, resultPokers, 0, 3);
		return new PokerType() {
		  pokers = resultPokers,
		  type = _pokerType
		};
	  }
	  return null;
	}
  }
}				
