/*
 * Matches purely on hand size: at least _minTotal cards and, when _maxTotal is positive, no more
 * than it. The result carries only the type, with no cards.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker.core.checks
{
	public class CheckerCountPoker : IPokerTypeChecker
	{
		public CheckerCountPoker(int pokerType, int minTotal)
		{
			this._pokerType = pokerType;
			this._minTotal = minTotal;
		}

		public CheckerCountPoker(int pokerType, int minTotal, int maxTotal)
		{
			this._pokerType = pokerType;
			this._minTotal = minTotal;
			this._maxTotal = maxTotal;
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
			if (sortedPokers == null || sortedPokers.Length < this._minTotal)
			{
				return null;
			}
			if (this._maxTotal > 0 && sortedPokers.Length > this._maxTotal)
			{
				return null;
			}
			return new PokerType
			{
				type = this._pokerType
			};
		}

		private int _pokerType;

		private int _minTotal;

		/// <summary>
		/// -1 means no upper bound; the single-limit constructor leaves it unset.
		/// </summary>
		private int _maxTotal = -1;
	}
}
