/*
 * Lists the cards whose single removal lets HuPaiCheckerUtils.getHupaiPokersFast accept the rest.
 * For each position it copies every other card into checkPokersNew and passes that to the call,
 * together with the configured checkPokers, checker and sorter. The removed card is recorded
 * whenever the call returns non-null. If no removal works, the result is null.
 */
using System;
using com.priravo.game.poker.majiang;

namespace com.priravo.game.poker.core.checks {
  /// <summary>
  /// 允许裸换1张的牌型
  /// </summary>
  public class CheckerMJDaTing : IPokerTypeChecker {
	private int _pokerType;
	private PokerSort pokerSorter;
	/// <summary>
	/// 允许替换多少张
	/// </summary>
	private int replaceNum = 1;

	private short[] checkPokers;
	private AbstractPokerTypeChecker checker;

	public CheckerMJDaTing(int pokerType, AbstractPokerTypeChecker checker, short[] checkPokers, PokerSort pokerSorter) {
	  this._pokerType = pokerType;
	  this.checker = checker;
	  this.checkPokers = checkPokers;
	  this.pokerSorter = pokerSorter;
	}

	public int getPokerType() {
	  return _pokerType;
	}
	//		检查
	public PokerType check(short[] sortedPokers, IPokerAccount ps) {
	  return check(sortedPokers, ps, 0, -1, 0);
	}

	public PokerType check(short[] sortedPokers, IPokerAccount ps, short minPokerCode, int maxPokerTotal, int _minPokerTotal) {
	  if (sortedPokers == null || sortedPokers.Length < replaceNum) {
		return null;
	  }

	  short[] resultPokers = null;//结果牌组
	  int i = 0;
	  int len = sortedPokers.Length;
	  int k;
	  // This buffer is reused on every pass. Each pass rewrites all of it: the prefix before i,
	  // then the tail after i. For example, cards a,b,c give b,c, then a,c, then a,b.
	  short[] checkPokersNew = new short[len - replaceNum];
	  short[] heTingPokers = new short[sortedPokers.Length];
	  int heTingNum = 0;
	  for (; i < len; i ++) {
		if (i > 0) {
		  Array.ConstrainedCopy (sortedPokers, 0, checkPokersNew, 0, i);
		}
		k = i + replaceNum;
		if (k < sortedPokers.Length) {
		  Array.ConstrainedCopy (sortedPokers, k, checkPokersNew, i, sortedPokers.Length - k);
		}
		resultPokers = HuPaiCheckerUtils.getHupaiPokersFast(checkPokersNew, checkPokers, checker, pokerSorter);//胡牌牌组
		if (resultPokers != null) {
		  // Equal cards in the hand are tested and recorded separately, so duplicates can appear
		  // in the result.
		  heTingPokers [heTingNum] = sortedPokers [i];
		  heTingNum ++;
		}
	  }
	  if (heTingNum > 0) {
		PokerType type = new PokerType();
		type.type = _pokerType;
		short[] result = new short[heTingNum];
		Array.ConstrainedCopy (heTingPokers, 0, result, 0, heTingNum);
		type.pokers = result;
		return type;

	  }
	  return null;
	}
  }
}				
