/*
 * Picks a set of spaced-out cards. It first sets aside the x cards returned by ps.getXPokers, then
 * walks the remaining cards. A card is accepted when its style differs from the last accepted
 * card, or when it lies at least _minSpace away by ps.getPokerIndex. Any shortfall is filled with
 * x cards. The check succeeds when at least _minTotal cards are picked, and returns them in pick
 * order.
 */
using System;
namespace com.priravo.game.poker.core.checks {
  /// <summary>
  /// 必须为之行的牌
  /// </summary>
  public class CheckerLanHu : IPokerTypeChecker {
	private int _pokerType;
	/// <summary>
	/// 最小行多少牌
	/// </summary>
	private int _minSpace = 3;
	/// <summary>
	/// 最小总数
	/// </summary>
	private int _minTotal;
	/// <summary>
	/// 最大总数
	/// </summary>
	private int _maxTotal;
	/// <summary>
	/// 是否比较x
	/// </summary>
	private bool _allowXPoker;

	public CheckerLanHu(int pokerType, int minSpace, bool allowXPoker, int minTotal) {
	  this._pokerType = pokerType;
	  this._minSpace = minSpace;
	  this._allowXPoker = allowXPoker;
	  this._minTotal = minTotal;
	  this._maxTotal = minTotal;
	}

	public CheckerLanHu(int pokerType, int minSpace, bool allowXPoker, int minTotal, int maxTotal) {
	  this._pokerType = pokerType;
	  this._minSpace = minSpace;
	  this._allowXPoker = allowXPoker;
	  this._minTotal = minTotal;
	  this._maxTotal = maxTotal;
	}



	public int getPokerType() {
	  return _pokerType;
	}
	//		检查
	public PokerType check(short[] sortedPokers, IPokerAccount ps) {
	  return check(sortedPokers, ps, 0, -1, 0);
	}

	public PokerType check(short[] sortedPokers, IPokerAccount ps, short minPokerCode, int maxPokerTotal, int _minPokerTotal) {
	  if (sortedPokers == null || sortedPokers.Length < _minTotal) {
		return null;
	  }


	  // With the four-argument constructor, max equals min, so picking stops at exactly _minTotal.
	  // Otherwise the cap is the smaller of _maxTotal and the hand length; for example, min 5, max
	  // 7 and 6 cards give a cap of 6.
	  int maxTotal = _minTotal;
	  if (_maxTotal > _minTotal) {
		maxTotal = Math.Min(sortedPokers.Length, _maxTotal);
	  }
	  short[] checkPokers = sortedPokers;

	  short[] rePokers = new short[maxTotal];

	  short[] xPokers = null;
	  if (_allowXPoker) {
		xPokers = ps.getXPokers(sortedPokers, (short)_pokerType);
	  }
	  if (xPokers != null) {
		checkPokers = PokerUtils.getSubPokers(sortedPokers, xPokers);
	  }
	  int i = 0;
	  int len = checkPokers.Length;
	  int total = 0;
	  int notContinueNum = 0;
	  // The number of rejected cards the walk can afford while the picked cards plus x cards can
	  // still reach _minTotal. For example, 9 remaining cards and 2 x cards with _minTotal 7 allow
	  // 4 rejections.
	  int maxNotContinueNum = len + (xPokers != null ? xPokers.Length : 0) - _minTotal;
	  short lastPoker = 0;
	  short currPoker = 0;
	  bool result = false;
	  for (; i < len; i ++) {
		result = false;
		currPoker = checkPokers[i];
		// lastPoker 0 stands for no accepted card yet, so the first card walked is taken.
		if (lastPoker != 0) {
		  if (Poker.getPokerStyle (currPoker) != Poker.getPokerStyle (lastPoker) || Math.Abs (ps.getPokerIndex (currPoker) - ps.getPokerIndex (lastPoker)) >= _minSpace) {
			result = true;
		  }
		} else {
		  result = true;
		}
		if (result) {
		  rePokers [total] = currPoker;
		  lastPoker = currPoker;
		  total ++;
		} else {
		  notContinueNum ++;
		}
		if (notContinueNum > maxNotContinueNum) {
		  break;
		}
		if (total >= maxTotal) {
		  break;
		}
	  }

	  // x cards are appended without any spacing check, and only until the cap is reached.
	  if (total < _minTotal && xPokers != null) {
		for (i = 0, len = xPokers.Length; i < len; i ++) {
		  rePokers [total] = xPokers [i];
		  total ++;
		  if (total >= maxTotal) {
			break;
		  }
		}
	  }

	  if (total >= _minTotal) {
		PokerType type = new PokerType();
		type.type = _pokerType;
		short[] result2 = new short[total];
		Array.ConstrainedCopy (rePokers, 0, result2, 0, total);
		type.pokers = result2;
		return type;
	  }
	  return null;
	}

  }
}				
