/*
 * Finds the first way to make HuPaiCheckerUtils.getHupaiPokers accept the hand after removing
 * replaceNum consecutive cards. It returns whatever cards that call produced, under this checker's
 * type. With replaceNum 0, the whole hand is tested once.
 */
using System;
using com.priravo.game.poker.majiang;

namespace com.priravo.game.poker.core.checks {
  /// <summary>
  /// 允许裸换1张的牌型
  /// </summary>
  public class CheckerMJHuPaiList : IPokerTypeChecker {
	private int _pokerType;
	private PokerSort pokerSorter;
	/// <summary>
	/// 允许替换多少张
	/// </summary>
	private int replaceNum;

	private short[] checkPokers;
	private AbstractPokerTypeChecker checker;

	public CheckerMJHuPaiList(int pokerType, AbstractPokerTypeChecker checker, short[] checkPokers, PokerSort pokerSorter, int replaceNum) {
	  this._pokerType = pokerType;
	  this.checker = checker;
	  this.checkPokers = checkPokers;
	  this.pokerSorter = pokerSorter;
	  this.replaceNum = replaceNum;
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


	  short[] resultPokers = null;
	  if (replaceNum == 0) {
		resultPokers = HuPaiCheckerUtils.getHupaiPokers(sortedPokers, checkPokers, checker, pokerSorter);
	  } else {
		int i = 0;
		int len = sortedPokers.Length;
		int k;
		// Sized once. Each pass overwrites both the prefix before i and the tail after the window,
		// so no stale cards remain.
		short[] checkPokersNew = new short[len - replaceNum];
		// Slides a window of replaceNum removed cards across the hand and stops at the first
		// accepted remainder. For example, 5 cards with replaceNum 2 remove positions 0-1, then
		// 1-2, 2-3 and 3-4.
		for (; i + replaceNum <= len; i ++) {
		  if (i > 0) {
			Array.ConstrainedCopy (sortedPokers, 0, checkPokersNew, 0, i);
		  }
		  k = i + replaceNum;
		  if (k < sortedPokers.Length) {
			Array.ConstrainedCopy (sortedPokers, k, checkPokersNew, i, sortedPokers.Length - k);
		  }
		  resultPokers = HuPaiCheckerUtils.getHupaiPokers(checkPokersNew, checkPokers, checker, pokerSorter);
		  if (resultPokers != null) {
			break;
		  }
		}
	  }
	  if (resultPokers != null) {
		PokerType type = new PokerType();
		type.type = _pokerType;
		type.pokers = resultPokers;
		return type;
	  }
	  return null;
	}
  }
}				
