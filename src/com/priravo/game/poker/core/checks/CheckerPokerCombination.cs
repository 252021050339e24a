/*
 * Matches a hand against a fixed list of cards. Each specified card, in order, claims the first
 * still-unused hand card that equals it in style, value or both, as checkAbles selects. The check
 * passes only if every specified card found a match. The result lists the claimed cards in
 * specification order.
 */
using System;
namespace com.priravo.game.poker.core.checks {
  public class CheckerPokerCombination : IPokerTypeChecker {

	/// <summary>
	/// 检查牌的数字
	/// </summary>
	public const int CHECK_NUM = 0x01;
	/// <summary>
	/// 检查牌的花色
	/// </summary>
	public const int CHECK_STYLE = 0x02;

	private int _pokerType;
	private short[] _specifiedPokers;

	/// <summary>
	/// 检查牌的模式
	/// </summary>
	public int checkAbles = CHECK_NUM | CHECK_STYLE ;

	public CheckerPokerCombination(int pokerType, short[] specifiedPokers) {
	  this._pokerType = pokerType;
	  this._specifiedPokers = specifiedPokers;
	}


	public CheckerPokerCombination(int pokerType, short[] specifiedPokers, int checkAbles) {
	  this._pokerType = pokerType;
	  this._specifiedPokers = specifiedPokers;
	  this.checkAbles = checkAbles;
	}

	public int getPokerType() {
	  return _pokerType;
	}
	//		检查
	public PokerType check(short[] sortedPokers, IPokerAccount ps) {
	  return check(sortedPokers, ps, 0, -1, 0);
	}

	public PokerType check(short[] sortedPokers, IPokerAccount ps, short minPokerCode, int maxPokerTotal, int minPokerTotal) {
	  if (sortedPokers == null || sortedPokers.Length < _specifiedPokers.Length) {
		return null;
	  }
	  short[] result = new short[_specifiedPokers.Length];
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

		  if ((checkAbles & CHECK_STYLE) ==0 || style == Poker.getPokerStyle (p2)) {
			if ((checkAbles & CHECK_NUM) == 0 || value == Poker.getPokerValue (p2)) {
			  result [n] = p;
			  n ++;
			  // The claimed card is cut out into a new, shorter array, so no hand card serves
			  // twice. For example, 5 cards matched at index 2 keep indices 0,1,3,4. The caller's
			  // array is not modified.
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
		}
	  }
	  if (n == result.Length) {
		return new PokerType() {
		  type = _pokerType,
		  pokers = result
		};
	  }
	  return null;
	}
  }
}				
