/*
 * Wraps another checker. When the inner checker matches at least combNum cards, those cards are
 * handed with combNum and this type to CombineUtils.CombinationRang, which returns an array of
 * PokerType results. check returns the first of them.
 */
using com.priravo.game.poker.core;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker.core.checks
{
	public class CheckerCombinationRang : IPokerTypeChecker, IPokerTypeCheckerMul
	{
		public CheckerCombinationRang(int pokerType, int combNum, IPokerTypeChecker checker)
		{
			this._pokerType = pokerType;
			this._minTotal = combNum;
			this.checker = checker;
		}

		public int getPokerType()
		{
			return this._pokerType;
		}

		public PokerType check(short[] sortedPokers, IPokerAccount ps)
		{
			return this.check(sortedPokers, ps, 0, -1, 0);
		}

		public PokerType check(short[] sortedPokers, IPokerAccount ps, short minPokerCode, int maxPokerTotal, int _minPokerTotal)
		{
			if (this.checker != null)
			{
				PokerType[] array = this.checkMul(sortedPokers, ps, minPokerCode, maxPokerTotal, _minPokerTotal);
				if (array != null && array.Length > 0)
				{
					return array[0];
				}
			}
			return null;
		}

		public PokerType[] checkMul(short[] sortedPokers, IPokerAccount ps)
		{
			return this.checkMul(sortedPokers, ps, 0, -1, 0);
		}

		public PokerType[] checkMul(short[] sortedPokers, IPokerAccount ps, short minPokerCode, int maxPokerTotal, int _minPokerTotal)
		{
			if (this.checker != null)
			{
				PokerType pokerType = this.checker.check(sortedPokers, ps, minPokerCode, maxPokerTotal, _minPokerTotal);
				if (pokerType != null)
				{
					short[] pokers = pokerType.pokers;
					// Fewer matched cards than combNum, a null inner checker or a failed inner
					// check all give null.
					if (pokers != null && pokers.Length >= this._minTotal)
					{
						return CombineUtils.CombinationRang(pokers, this._minTotal, this._pokerType);
					}
				}
			}
			return null;
		}

		private int _pokerType;

		private int _minTotal;

		private IPokerTypeChecker checker;
	}
}
