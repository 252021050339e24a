/*
 * Builds and applies x-poker codes: a value paired with a mask in which the low four bits are
 * styles and the bits from TYPE_MASK_BITW up are types. The getXPokers overloads find the cards in
 * a hand that an x poker matches: same value, and a style whose bit is clear in the x poker's id.
 * A type whose bit is set in the id makes the x poker match nothing. The list overload merges the
 * per-card results and drops repeated codes.
 */
using System;
using com.priravo.game.poker.core;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker.core
{
	public class XPokerUtils
	{
		public static short[] makeXPokers(short[] pokerCodeArr)
		{
			if (pokerCodeArr != null)
			{
				int i = 0;
				int num = pokerCodeArr.Length;
				short[] array = new short[num];
				while (i < num)
				{
					array[i] = XPokerUtils.makeXPoker(pokerCodeArr[i]);
					i++;
				}
				return array;
			}
			return null;
		}

		public static short[] makeXPokers(short[] pokerCodeArr, short[] ignoreTypes)
		{
			if (pokerCodeArr != null)
			{
				int i = 0;
				int num = pokerCodeArr.Length;
				short[] array = new short[num];
				while (i < num)
				{
					array[i] = XPokerUtils.makeXPoker(pokerCodeArr[i], ignoreTypes);
					i++;
				}
				return array;
			}
			return null;
		}

		public static short makeXPoker(int pokerV)
		{
			return Poker.getPokerCode(pokerV, 0);
		}

		/// <summary>
		/// Sets the bit of each of the four styles except the card's own. Example: style 2 gives
		/// ~(1 &lt;&lt; 2) &amp; 15 = 11.
		/// </summary>
		public static short makeXPoker(short pokerCode)
		{
			int pokerValue = Poker.getPokerValue(pokerCode);
			short pokerStyle = Poker.getPokerStyle(pokerCode);
			int styles = ~(1 << pokerStyle) & 15;
			return Poker.getPokerCode(pokerValue, 0, (short)styles);
		}

		public static short makeXPoker(short pokerCode, short[] ignoreTypes)
		{
			int pokerValue = Poker.getPokerValue(pokerCode);
			short pokerStyle = Poker.getPokerStyle(pokerCode);
			int styles = ~(1 << pokerStyle) & 15;
			styles |= XPokerUtils.getXPokerTypeMask(ignoreTypes);
			return Poker.getPokerCode(pokerValue, 0, (short)styles);
		}

		public static short makeXPoker(int pokerV, short[] ignoreStyles, short[] ignoreTypes)
		{
			int xpokerMask = XPokerUtils.getXPokerMask(ignoreStyles, ignoreTypes);
			return Poker.getPokerCode(pokerV, 0, (short)xpokerMask);
		}

		public static int getXPokerStyleMask(short[] styles)
		{
			if (styles == null)
			{
				return 0;
			}
			int mask = 0;
			int i = 0;
			int length = styles.Length;
			while (i < length)
			{
				mask |= 1 << (int)(styles[i] & 31);
				i++;
			}
			return mask;
		}

		/// <summary>
		/// Type bits sit TYPE_MASK_BITW above the style bits; + binds before &amp;, so the shift is
		/// (4 + type) &amp; 31. Example: SHUN (0) sets bit 4 (16) and SAME (1) sets bit 5 (32).
		/// </summary>
		public static int getXPokerTypeMask(short[] types)
		{
			if (types == null)
			{
				return 0;
			}
			int mask = 0;
			int i = 0;
			int length = types.Length;
			while (i < length)
			{
				mask |= 1 << (int)(TYPE_MASK_BITW + types[i] & 31);
				i++;
			}
			return mask;
		}

		public static int getXPokerStylesMask(params short[] styles)
		{
			return XPokerUtils.getXPokerStyleMask(styles);
		}

		public static int getXPokerTypesMask(params short[] types)
		{
			return XPokerUtils.getXPokerTypeMask(types);
		}

		public static int getXPokerMask(short[] maskStyles, short[] maskTypes)
		{
			return XPokerUtils.getXPokerStyleMask(maskStyles) | XPokerUtils.getXPokerTypeMask(maskTypes);
		}

		/// <summary>
		/// Null or empty xPokers, or no matching card, gives null.
		/// </summary>
		public static short[] getXPokers(short[] pokers, short[] xPokers, short type)
		{
			if (xPokers == null)
			{
				return null;
			}
			int i = 0;
			int num = xPokers.Length;
			short[] array = null;
			while (i < num)
			{
				short xPoker = xPokers[i];
				array = PokerUtils.mergePokers(array, XPokerUtils.getXPokers(pokers, xPoker, type));
				i++;
			}
			return PokerUtils.getFilterNoIterativePokers(array);
		}

		public static short[] getXPokers(short[] pokers, short xPoker)
		{
			return XPokerUtils.getXPokers(pokers, xPoker, -1);
		}

		public static short[] getXPokers(short[] pokers, short xPoker, short type)
		{
			// -1 is the no-x-poker value that getXPoker returns.
			if (xPoker == -1)
			{
				return null;
			}
			int pokerID = Poker.getPokerID(xPoker);
			int typeMask = 0;
			if (type > -1)
			{
				typeMask = XPokerUtils.getXPokerTypesMask(new short[]
				{
					type
				});
			}
			// When the x poker carries the bit of the requested type, it matches nothing.
			if (typeMask != 0 && (pokerID & typeMask) == typeMask)
			{
				return null;
			}
			short pokerValue = Poker.getPokerValue(xPoker);
			short[] array = new short[pokers.Length];
			int i;
			int j;
			int count;
			for (i = (count = 0), j = pokers.Length; i < j; i++)
			{
				short pokerStyle = Poker.getPokerStyle(pokers[i]);
				short pokerValue2 = Poker.getPokerValue(pokers[i]);
				if (pokerValue == pokerValue2)
				{
					pokerStyle = Poker.getPokerStyle(pokers[i]);
					int xpokerStylesMask = XPokerUtils.getXPokerStylesMask(new short[]
					{
						pokerStyle
					});
					// A style bit set in the id excludes cards of that style.
					if ((xpokerStylesMask & pokerID) == 0)
					{
						array[count] = pokers[i];
						count++;
					}
				}
			}
			if (count > 0)
			{
				short[] trimmed = new short[count];
				Array.ConstrainedCopy(array, 0, trimmed, 0, count);
				return trimmed;
			}
			return null;
		}

		/// <summary>
		/// Width of the style field, so type bits start at bit 4.
		/// </summary>
		private const int TYPE_MASK_BITW = 4;

		public const short NO_TYPE = -1;

		public const short SHUN = 0;

		public const short SAME = 1;

		public const short SAME_STYLE = 2;
	}
}
