/*
 * Decides whether a hand matches by counting how many distinct suits it holds. Each card's style
 * is tallied by style index, and styles flagged in the filterStyles bit mask are skipped. The
 * number of styles with at least minPiceOneStyle cards must fall within
 * minStyleTotal..maxStyleTotal. A match yields a PokerType that carries only the type and no
 * cards.
 */
namespace com.priravo.game.poker.core.checks {
  /// <summary>
  /// 通过计算花色个数的方式进行花色的检查.
  /// 可传参数：filterStyles -> 过滤不计算的花色, minStyleTotal -> 检查花色最小个数, maxStyleTotal -> 检检查花色最大个数.
  /// </summary>
  public class CheckerCountPokerStyle : IPokerTypeChecker {
	private int _pokerType;
	public int countStyleTotal = 4;
//		最小的花色数量
	public int minStyleTotal;
//		最大花色的数量
	public int maxStyleTotal;
//		花色过滤，默认为0，即不进行过滤
	public int filterStyles;
//		每钟花色每张至少有多少张被计数,默认为1
	public int minPiceOneStyle = 1;

	public CheckerCountPokerStyle(int pokerType, int filterStyles, int minStyleTotal, int maxStyleTotal) {
	  this._pokerType = pokerType;
	  this.filterStyles = filterStyles;
	  this.minStyleTotal = minStyleTotal;
	  this.maxStyleTotal = maxStyleTotal;
	}

	public int getPokerType() {
	  return _pokerType;
	}

	//		检查
	public PokerType check(short[] sortedPokers, IPokerAccount ps) {
	  return check(sortedPokers, ps, 0, -1, 0);
	}

	public PokerType check(short[] sortedPokers, IPokerAccount ps, short minPokerCode, int maxPokerTotal, int _minPokerTotal) {
	  if (sortedPokers == null || sortedPokers.Length < 1) {
		return null;
	  }
	  int[] styleCounts = new int[countStyleTotal];
	  int i = 0;
	  for (int len = sortedPokers.Length; i < len; i ++) {
		short p = sortedPokers[i];
		short s = Poker.getPokerStyle(p);


		// Styles at or above countStyleTotal are not counted. Setting bit 1<<s in filterStyles
		// excludes style s; for example, filterStyles 8 drops style 3.
		if (s < styleCounts.Length) {
		  int styleFilter = 1 << s;
		  if ((filterStyles & styleFilter) != styleFilter) {
			styleCounts[s] ++;
		  }

		}
	  }
	  int styleTotal = 0;
	  for (i = 0; i < countStyleTotal; i ++) {
		if (styleCounts[i] >= minPiceOneStyle) {
		  styleTotal ++;
		}
	  }
	  // Example: styles 0,0,1,3 with no filter give counts [2,1,0,1], so 3 styles are counted, and
	  // with min 2 and max 3 the hand matches. With filterStyles 8 the counts become [2,1,0,0],
	  // giving 2 styles.
	  if (styleTotal >= minStyleTotal && styleTotal <= maxStyleTotal) {
		PokerType result = new PokerType();
		result.type = _pokerType;
		return result;
	  }
	  return null;

	}
  }
}				
