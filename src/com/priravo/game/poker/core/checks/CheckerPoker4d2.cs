/*
 * Builds a four-with-two whose form is set by minTotal. A value of 8 asks for four equal cards
 * plus two pairs; a value of 6 asks for four equal cards plus two single cards. The four go in
 * slots 0-3, with the extra cards after them.
 */
using System;

namespace com.priravo.game.poker.core.checks {
  /// <summary>
  /// 四带2，四带2对
  /// </summary>
  public class CheckerPoker4d2 : IPokerTypeChecker {
	private int _pokerType;
	private int _minTotal = 6;

	public CheckerPoker4d2(int pokerType, int minTotal) {
	  this._pokerType = pokerType;
	  this._minTotal = minTotal;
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
	  short[] fours = PokerUtils.getSamePoker(sortedPokers, sorter, 4, 4, minPokerCode);
	  if (fours != null) {
		short[] otherPokers = PokerUtils.getSubPokers(sortedPokers, fours);
		short[] d2Pokers = null;
		short[] resultPokers = null;
		// Two pairs are searched only when minTotal is 8 and at least four cards remain. If none
		// are found with minTotal 8, the else branches return null.
		if (_minTotal == 8 && otherPokers.Length >= 4) {
		  d2Pokers = PokerUtils.getSamePokers(otherPokers, sorter, 2, 0, 4, 4);//四带2对
		}
		if (d2Pokers != null) {
		  resultPokers = new short[8];
		  Array.ConstrainedCopy(d2Pokers, 0, resultPokers, 4, 4);
		} else if (_minTotal == 6) {
		  // Falls back to the first two leftovers when getSinglePokers finds no two singles.
		  short[] d2Pokers2 = PokerUtils.getSinglePokers(otherPokers, sorter, 0, 2, 2);
		  if (d2Pokers2 == null) {
			d2Pokers2 = otherPokers;
		  }
		  resultPokers = new short[6];
		  Array.ConstrainedCopy(d2Pokers2, 0, resultPokers, 4, 2);
		} else {
		  return null;
		}
		if (resultPokers != null) {
		  Array.ConstrainedCopy(fours, 0, resultPokers, 0, 4);
		  return new PokerType() {
			pokers = resultPokers,
			type = _pokerType
		  };
		}
	  }
	  return null;
	}
  }
}				
