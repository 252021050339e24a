/*
 * Finds a sandwich pattern by delegating to PokerDynamicSpaceShunMaker.getShun. It returns that
 * call's cards under this checker's type, or null.
 */
namespace com.priravo.game.poker.core.checks {
  /// <summary>
  /// 检查夹心
  /// </summary>
  public class CheckerPokerJia : IPokerTypeChecker {
	private int _pokerType;
	/// <summary>
	/// 同花夹心成立
	/// </summary>
	private bool tongHuaMode;
	/// <summary>
	/// 默认最小为夹一对
	/// </summary>
	private int _minTotal = 2;

	public CheckerPokerJia(int pokerType, int minTotal, bool tongHuaMode) {
	  this._pokerType = pokerType;
	  this.tongHuaMode = tongHuaMode;
	  this._minTotal = minTotal;
	}

	public int getPokerType() {
	  return _pokerType;
	}

	//		检查
	public PokerType check(short[] sortedPokers, IPokerAccount ps) {
	  return check(sortedPokers, ps, 0, -1, -1);
	}

	public PokerType check(short[] sortedPokers, IPokerAccount ps, short minPokerCode, int maxPokerTotal, int _minPokerTotal) {
	  if (sortedPokers == null || sortedPokers.Length < _minTotal) {
		return null;
	  }
	  // _minTotal is passed in two argument positions, and tongHuaMode and the caller's
	  // minPokerCode are forwarded. The last two arguments are fixed at true and 2. The default
	  // check supplies minPokerCode 0.
	  short[] result = PokerDynamicSpaceShunMaker.getShun(sortedPokers, _minTotal, ps, tongHuaMode, _minTotal, minPokerCode, true, 2);
	  if (result != null) {
		return new PokerType() {
		  pokers = result,
		  type = _pokerType
		};
	  }
	  return null;
	}
  }
}				
