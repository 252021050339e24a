/*
 * Combines three checker lists: every and-checker must match, at least one or-checker must match,
 * and no not-checker may match. A null list passes its condition. On success it returns a default
 * PokerType with no cards. Nested checkers get the two-argument check, so the limits passed to
 * this check are not forwarded.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker.core.checks
{
	public class CheckerCondision : IPokerTypeChecker
	{
		public CheckerCondision(IPokerTypeChecker[] andCheckers, IPokerTypeChecker[] orCheckers, IPokerTypeChecker[] notCheckers)
		{
			this.andCheckers = andCheckers;
			this.orCheckers = orCheckers;
			this.notCheckers = notCheckers;
		}

		public int getPokerType()
		{
			return this._pokerType;
		}

		public PokerType check(short[] sortedPokers, IPokerAccount ps)
		{
			return this.check(sortedPokers, ps, 0, -1, -1);
		}

		public PokerType check(short[] sortedPokers, IPokerAccount ps, short minPokerCode, int maxPokerTotal, int _minPokerTotal)
		{
			bool andPassed = this.checkConditions(this.andCheckers, 1, sortedPokers, ps);
			bool orPassed = this.checkConditions(this.orCheckers, 0, sortedPokers, ps);
			bool notPassed = this.checkConditions(this.notCheckers, -1, sortedPokers, ps);
			if (andPassed && orPassed && notPassed)
			{
				return new PokerType();
			}
			return null;
		}

		/// <summary>
		/// mode 1 is all-must-match, 0 is any-must-match, -1 is none-may-match. An empty or-list
		/// returns false, while empty and- and not-lists return true.
		/// </summary>
		private bool checkConditions(IPokerTypeChecker[] checkers, int mode, short[] sortedPokers, IPokerAccount ps)
		{
			if (checkers == null)
			{
				return true;
			}
			int i = 0;
			int num = checkers.Length;
			while (i < num)
			{
				if (checkers[i].check(sortedPokers, ps) == null)
				{
					if (mode == 1)
					{
						return false;
					}
				}
				else
				{
					if (mode == 0)
					{
						return true;
					}
					if (mode == -1)
					{
						return false;
					}
				}
				i++;
			}
			if (mode == 0)
			{
				return false;
			}
			return true;
		}

		private int _pokerType;

		private IPokerTypeChecker[] andCheckers;

		private IPokerTypeChecker[] orCheckers;

		private IPokerTypeChecker[] notCheckers;
	}
}
