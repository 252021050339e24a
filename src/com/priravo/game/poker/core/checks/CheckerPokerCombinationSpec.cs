/*
 * Looks for as many of the specified cards as the hand holds, matching style and value exactly. It
 * succeeds when at least minTotal are found, and returns just those cards in specification order.
 */
using System;
namespace com.priravo.game.poker.core.checks {
  /// <summary>
  /// 特殊必须满足的指定牌检查，不满足指定牌的不检查
  /// </summary>
  public class CheckerPokerCombinationSpec : IPokerTypeChecker {
	private int _pokerType;
	private short[] _specifiedPokers;

	public int minTotal = 1;

	public CheckerPokerCombinationSpec(int pokerType, short[] specifiedPokers) {
	  this._pokerType = pokerType;
	  this._specifiedPokers = specifiedPokers;
	}

	public CheckerPokerCombinationSpec(int pokerType, short[] specifiedPokers, int minTotal) {
	  this._pokerType = pokerType;
	  this.minTotal = minTotal;
	  this._specifiedPokers = specifiedPokers;
	}


	public int getPokerType() {
	  return _pokerType;
	}
	//		检查
	public PokerType check(short[] sortedPokers, IPokerAccount ps) {
	  return check(sortedPokers, ps, 0, -1, 0);
	}

	public PokerType check(short[] sortedPokers, IPokerAccount ps, short minPokerCode, int maxPokerTotal, int minPokerTotal) {
	  // This precheck compares the hand size with minTotal, not with the length of the specified
	  // list.
	  if (sortedPokers == null || sortedPokers.Length < minTotal) {
		return null;
	  }
	  short[] result = new short[_specifiedPokers.Length];
	  int r = 0;
	  short p;
	  short p2;

	  short value;
	  short style;

	  int i = 0;
	  int j;
	  int len2;

	  int k = r;
	  int n = r;

	  i = r;
	  j = sortedPokers.Length;
	  len2 = _specifiedPokers.Length;
	  for (; k < len2; k ++) {
		p2 = _specifiedPokers [k];
		i = 0;
		for (; i < j; i ++) {
		  p = sortedPokers [i];
		  value = Poker.getPokerValue (p);
		  style = Poker.getPokerStyle (p);
		  if (style == Poker.getPokerStyle (p2) && value == Poker.getPokerValue (p2)) {
			result [n] = p;
			n ++;
			// Matched cards are cut out into a new, shorter array, so a card repeated in the
			// specification needs that many copies in the hand.
			j --;
			short[] leftPokers = new short[j];
			if (i > 0) {
			  Array.ConstrainedCopy (sortedPokers, 0, leftPokers, 0, i);
			}
			if (i < j) {
			  Array.ConstrainedCopy (sortedPokers, i + 1, leftPokers, i, j - i);
			}
			sortedPokers = leftPokers;
			break;
		  }
		}
	  }
	  // Example: specified A,B,C, a hand holding A and C, and minTotal 2 give n of 2, so A,C is
	  // returned. With minTotal 3 the result is null.
	  if(n >= minTotal) {
		short[] foundPokers = new short[n];
		Array.ConstrainedCopy(result, 0 , foundPokers, 0, n);
		return new PokerType() {
		  type = _pokerType,
		  pokers = foundPokers
		};
	  }
	  return null;
	}
  }
}				
