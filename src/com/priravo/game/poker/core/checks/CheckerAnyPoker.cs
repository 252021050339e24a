/*
 * Accepts any hand with at least _minTotal cards and returns a PokerType holding a copy of its
 * first cards. It takes _minTotal cards, or up to _maxTotal when that is larger. The minimum-card
 * and count arguments of check are ignored.
 */
using System;
using com.priravo.game.poker.core;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker.core.checks
{
	public class CheckerAnyPoker : IPokerTypeChecker
	{
		public CheckerAnyPoker(int pokerType, int minTotal)
		{
			this._pokerType = pokerType;
			this._minTotal = minTotal;
			this._maxTotal = minTotal;
		}

		public CheckerAnyPoker(int pokerType, int minTotal, int maxTotal)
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
			int num = this._minTotal;
			// Example: min 1, max 5 and a 3-card hand copy all 3; with min equal to max exactly
			// min cards are copied.
			if (this._maxTotal > this._minTotal)
			{
				num = Math.Min(sortedPokers.Length, this._maxTotal);
			}
			short[] array = new short[num];
			Array.ConstrainedCopy(sortedPokers, 0, array, 0, num);
			PokerType result = new PokerType();
			result.type = this._pokerType;
			result.pokers = array;
			return result;
		}

		private int _pokerType;

		private int _minTotal;

		private int _maxTotal;
	}
}
