/*
 * Collects specifedTotal cards in two passes. The first pass takes exact style-and-value matches
 * for the specified cards, using each hand card once. If still short, the second pass takes any
 * remaining hand card that PokerUtils.contianerSame finds in the alternative list. The check
 * passes only when exactly specifedTotal cards were collected.
 */
using System;
namespace com.priravo.game.poker.core.checks {
  public class CheckerPokerCombinationOr : IPokerTypeChecker {
	private int _pokerType;
	private short[] _specifiedPokers;
	/// <summary>
	/// 或者特定的牌，至少有一张牌，最多num-1有一张
	/// </summary>
	private short[] _orSpecfiedPokers;
	/// <summary>
	/// 特定牌总数
	/// </summary>
	private int specifedTotal;

	public CheckerPokerCombinationOr(int pokerType, int specifedTotal, short[] specifiedPokers, short[] orSpecifiedPokers) {
	  this._pokerType = pokerType;
	  this.specifedTotal = specifedTotal;
	  this._specifiedPokers = specifiedPokers;
	  this._orSpecfiedPokers = orSpecifiedPokers;
	}


	public int getPokerType() {
	  return _pokerType;
	}
	//		检查
	public PokerType check(short[] sortedPokers, IPokerAccount ps) {
	  return check(sortedPokers, ps, 0, -1, 0);
	}

	public PokerType check(short[] sortedPokers, IPokerAccount ps, short minPokerCode, int maxPokerTotal, int minPokerTotal) {
	  if (sortedPokers == null || sortedPokers.Length < specifedTotal) {
		return null;
	  }
	  // result is sized by specifedTotal, not by the specified list, so the list may be longer or
	  // shorter than the total.
	  short[] result = new short[specifedTotal];
	  int i = 0;
	  short p;
	  short p2;

	  short value;
	  short style;

	  int j = 0;
	  int k;
	  int len2;

	  int m = i;
	  int n = i;

	  j = i;
	  k = sortedPokers.Length;
	  len2 = _specifiedPokers.Length;
	  for (; m < len2; m ++) {
		p2 = _specifiedPokers [m];
		j = 0;
		for (; j < k; j ++) {
		  p = sortedPokers [j];
		  value = Poker.getPokerValue (p);
		  style = Poker.getPokerStyle (p);
		  if (style == Poker.getPokerStyle (p2) && value == Poker.getPokerValue (p2)) {
			result [n] = p;
			n ++;
			// Stops as soon as the total is reached, before the removal step, so later specified
			// cards are not looked for.
			if (n == specifedTotal) {
			  break;
			}
			k --;
			short[] leftPokers = new short[k];
			if (j > 0) {
			  Array.ConstrainedCopy (sortedPokers, 0, leftPokers, 0, j);
			}
			if (j < k) {
			  Array.ConstrainedCopy (sortedPokers, j + 1, leftPokers, j, k - j);
			}
			sortedPokers = leftPokers;
			break;
		  }
		}
		if (n == specifedTotal) {
		  break;
		}
	  }
	  //如果还没找到,就按照规则检查
	  if (n < specifedTotal &&  _orSpecfiedPokers != null && _orSpecfiedPokers.Length > 0 && sortedPokers != null && sortedPokers.Length > 0) {
		j = 0;
		k = sortedPokers.Length;
		for (; j < k; j ++) {
		  p = sortedPokers [j];
		  // Example: with a total of 3 and two exact matches found, the first leftover accepted by
		  // contianerSame fills the third slot.
		  if (PokerUtils.contianerSame (_orSpecfiedPokers, new short[]{ p }, ps)) {
			result [n] = p;
			n ++;
			if (n == specifedTotal) {
			  break;
			}
		  }
		}
	  }


	  if (n == specifedTotal) {
		return new PokerType() {
		  type = _pokerType,
		  pokers = result
		};
	  }
	  return null;
	}
  }
}				
