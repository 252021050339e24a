/*
 * Builds a three-with-one. It takes three equal cards at or above minPokerCode from
 * PokerUtils.getSamePoker, then one card from the rest. The result lays out the three followed by
 * the single card.
 */
using System;

namespace com.priravo.game.poker.core.checks {
  /// <summary>
  /// 三带一
  /// </summary>
  public class CheckerPoker3d1 : IPokerTypeChecker {
	private int _pokerType;
	private int _minTotal = 4;

	public CheckerPoker3d1(int pokerType) {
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
	  // Fewer than four cards, or no qualifying three, gives null.
	  short[] threes = PokerUtils.getSamePoker(sortedPokers, sorter, 3, 3, minPokerCode);
	  if (threes != null) {
		short[] otherPokers = PokerUtils.getSubPokers(sortedPokers, threes);
		short[] resultPokers = new short[4];
		short[] d1Pokers = PokerUtils.getSinglePoker(otherPokers, 0, sorter, true);
		if (d1Pokers == null) {
		  // Falls back to the first leftover card when getSinglePoker returns null, so the kicker
		  // need not come from getSinglePoker.
		  d1Pokers = otherPokers;
		}
		resultPokers[3] = d1Pokers[0];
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
