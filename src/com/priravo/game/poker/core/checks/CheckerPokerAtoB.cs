/*
 * Finds cards between a fixed lowest and highest code. It delegates to
 * PokerAtoBMaker.getAtoBPokers with the configured min and max count and bounds, scanning the hand
 * in reverse order.
 */
using System;
namespace com.priravo.game.poker.core.checks {
  /// <summary>
  /// 从a到b的依次递增的牌
  /// </summary>
  public class CheckerPokerAtoB : IPokerTypeChecker {
	private int _pokerType;
	private int _minTotal;
	private int _maxTotal;
	private short _minPoker;
	private short _maxPoker;
	/// <summary>
	/// 是否反转检查
	/// </summary>
	private bool reversalMode = true;

	public CheckerPokerAtoB(int pokerType, short minPokerCode, short maxPokerCode, int minTotal, int maxTotal) {
	  this._pokerType = pokerType;
	  _minPoker = minPokerCode;
	  _maxPoker = maxPokerCode;
	  _minTotal = minTotal;
	  _maxTotal = maxTotal;
	}

	public int getPokerType() {
	  return _pokerType;
	}
	//		检查
	public PokerType check(short[] sortedPokers, IPokerAccount ps) {
	  return check(sortedPokers, ps, 0, -1, 0);
	}

	public PokerType check(short[] sortedPokers, IPokerAccount ps, short minPokerCode, int maxPokerTotal, int minPokerTotal) {
	  if (sortedPokers == null || sortedPokers.Length < _minTotal) {
		return null;
	  }
	  // Reverses a copy, so the caller's sorted array keeps its order.
	  if (reversalMode) {//如果为反转检查模式就先进性反转
		short[] reversalPokers = sortedPokers;//备份原始牌列表
		//复制原始牌列表
		reversalPokers = new short[sortedPokers.Length];//复制原始对象
		Array.ConstrainedCopy(sortedPokers, 0, reversalPokers, 0, sortedPokers.Length);//复制原始牌组牌组
		Array.Reverse(reversalPokers);
		sortedPokers = reversalPokers;
	  }
	  // A null from the maker means no match. Otherwise its array is returned as the group's
	  // cards.
	  short[] resultPokers = PokerAtoBMaker.getAtoBPokers(sortedPokers, ps, _minTotal, _maxTotal, _minPoker, _maxPoker);
	  if (resultPokers != null) {
		return new PokerType() {
		  type = _pokerType,
		  pokers = resultPokers
		};
	  }
	  return null;
	}
  }
}				
