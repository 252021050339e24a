/*
 * Static helpers over hands stored as short card codes: subtracting, merging, inserting,
 * de-duplicating and filtering cards by suit or value mask, and searching for single cards,
 * same-rank groups and same-suit sets. The game rules come from the IPokerAccount passed in: which
 * cards are x cards, card power, rank index and sameness. Decoding a code into value and style is
 * left to the Poker class. Most searches fill a buffer the size of the input and copy the used
 * part into a trimmed array, and many return null rather than an empty array. Within this class,
 * only replaceSame writes into an array it was given.
 */
using System;
using System.Collections.Generic;
using com.priravo.game.poker.core;
using UnityEngine;

namespace com.priravo.game.poker.core
{
	public class PokerUtils
	{
		/// <summary>
		/// Finds every card the account's x pokers match, with type -1 so no type bit can exclude
		/// one, and removes those cards; an empty remainder comes back as null.
		/// </summary>
		public static short[] subXPokers(short[] pokers, IPokerAccount ps)
		{
			short[] xPokers = XPokerUtils.getXPokers(pokers, ps.getPokerX(), -1);
			if (xPokers != null)
			{
				pokers = PokerUtils.getSubPokers(pokers, xPokers);
			}
			if (pokers == null || pokers.Length == 0)
			{
				return null;
			}
			return pokers;
		}

		/// <summary>
		/// Same shape as subXPokers, but picks the cards to drop by a value filter mask built from
		/// the account's x pokers together with both jokers.
		/// </summary>
		public static short[] subWangAndXPokers(short[] pokers, IPokerAccount ps)
		{
			short[] specifiedPokers = PokerUtils.getSpecifiedPokers(pokers, Poker.getFilters(ps.getPokerX(), new short[]
			{
				Poker.JOKER1,
				Poker.JOKER2
			}));
			if (specifiedPokers != null)
			{
				pokers = PokerUtils.getSubPokers(pokers, specifiedPokers);
			}
			if (pokers == null || pokers.Length == 0)
			{
				return null;
			}
			return pokers;
		}

		/// <summary>
		/// Removes both jokers by value; a null hand, or one holding only jokers, gives null.
		/// </summary>
		public static short[] subWang(short[] pokers, IPokerAccount ps)
		{
			if (pokers == null)
			{
				return null;
			}
			short[] specifiedPokers = PokerUtils.getSpecifiedPokers(pokers, Poker.getFilters(new short[]
			{
				Poker.JOKER1,
				Poker.JOKER2
			}));
			if (specifiedPokers != null)
			{
				pokers = PokerUtils.getSubPokers(pokers, specifiedPokers);
			}
			if (pokers == null || pokers.Length == 0)
			{
				return null;
			}
			return pokers;
		}

		/// <summary>
		/// Removes cards by exact code, so every copy of a code listed in subs goes. The result is
		/// sized pokers.Length minus subs.Length, which expects each entry of subs to occur exactly
		/// once in pokers. A code repeated in subs is logged and both arrays are printed.
		/// </summary>
		public static short[] getSubPokers(short[] pokers, short[] subs)
		{
			short[] array = new short[pokers.Length - subs.Length];
			Dictionary<short, bool> dictionary = new Dictionary<short, bool>();
			int i = 0;
			int num = subs.Length;
			while (i < num)
			{
				if (!dictionary.ContainsKey(subs[i]))
				{
					dictionary.Add(subs[i], true);
				}
				else
				{
					GLog.log("getSubPokers 出错了！！===============" + Poker.getPokerName(subs[i]));
					PokerTest.printMajiangs(pokers);
					PokerTest.printMajiangs(subs);
				}
				i++;
			}
			i = 0;
			num = pokers.Length;
			int count = 0;
			while (i < num)
			{
				if (!dictionary.ContainsKey(pokers[i]))
				{
					array[count] = pokers[i];
					count++;
				}
				i++;
			}
			return array;
		}

		/// <summary>
		/// Unlike getSubPokers, the buffer is sized to pokers and trimmed afterwards, so subs may
		/// hold codes absent from pokers; a repeated code in subs makes Dictionary.Add throw. Never
		/// returns null: removing everything gives an empty array.
		/// </summary>
		public static short[] getSubPokers2(short[] pokers, short[] subs)
		{
			short[] array = new short[pokers.Length];
			Dictionary<short, bool> dictionary = new Dictionary<short, bool>();
			int i = 0;
			int num = subs.Length;
			while (i < num)
			{
				dictionary.Add(subs[i], true);
				i++;
			}
			i = 0;
			num = pokers.Length;
			int count = 0;
			while (i < num)
			{
				if (!dictionary.ContainsKey(pokers[i]))
				{
					array[count] = pokers[i];
					count++;
				}
				i++;
			}
			if (array.Length == count)
			{
				return array;
			}
			short[] trimmed = new short[count];
			Array.ConstrainedCopy(array, 0, trimmed, 0, count);
			return trimmed;
		}

		/// <summary>
		/// Drops each card that ps.isSame matches against any entry of subs, comparing every pair;
		/// null when nothing remains.
		/// </summary>
		public static short[] getSubSamePokers(short[] pokers, short[] subs, IPokerAccount ps)
		{
			short[] array = new short[pokers.Length];
			int i;
			int j = i = 0;
			int num = 0;
			int length = pokers.Length;
			int length2 = subs.Length;
			bool flag = false;
			while (i < length)
			{
				j = 0;
				flag = false;
				while (j < length2)
				{
					if (ps.isSame(pokers[i], subs[j]))
					{
						flag = true;
						break;
					}
					j++;
				}
				if (!flag)
				{
					array[num] = pokers[i];
					num++;
				}
				i++;
			}
			if (num > 0)
			{
				short[] trimmed = new short[num];
				Array.ConstrainedCopy(array, 0, trimmed, 0, trimmed.Length);
				return trimmed;
			}
			return null;
		}

		/// <summary>
		/// Concatenates pokers1 then pokers2 into a new array; either may be null, and null comes
		/// back when both are null or empty.
		/// </summary>
		public static short[] mergePokers(short[] pokers1, short[] pokers2)
		{
			int num = 0;
			if (pokers1 != null)
			{
				num += pokers1.Length;
			}
			if (pokers2 != null)
			{
				num += pokers2.Length;
			}
			if (num > 0)
			{
				short[] array = new short[num];
				int offset = 0;
				if (pokers1 != null)
				{
					Array.ConstrainedCopy(pokers1, 0, array, offset, pokers1.Length);
					offset += pokers1.Length;
				}
				if (pokers2 != null)
				{
					Array.ConstrainedCopy(pokers2, 0, array, offset, pokers2.Length);
				}
				return array;
			}
			return null;
		}

		/// <summary>
		/// An insertPoker of 0 means prepend (before) or append. Otherwise insertPokers go around
		/// the first occurrence of insertPoker, and null is returned if it is missing. Example:
		/// pokers [a,b,c], insertPokers [x], insertPoker b gives [a,x,b,c] when before and
		/// [a,b,x,c] when not.
		/// </summary>
		public static short[] insertPokers(short[] pokers, short[] insertPokers, short insertPoker, bool before)
		{
			if (pokers != null && insertPokers != null)
			{
				if (insertPoker == 0)
				{
					if (before)
					{
						return PokerUtils.mergePokers(insertPokers, pokers);
					}
					return PokerUtils.mergePokers(pokers, insertPokers);
				}
				else
				{
					int i = 0;
					int num = pokers.Length;
					int index = -1;
					while (i < num)
					{
						if (pokers[i] == insertPoker)
						{
							index = i;
							break;
						}
						i++;
					}
					if (index == -1)
					{
						return null;
					}
					short[] array = new short[pokers.Length + insertPokers.Length];
					if (before)
					{
						Array.ConstrainedCopy(insertPokers, 0, array, index, insertPokers.Length);
						if (index > 0)
						{
							Array.ConstrainedCopy(pokers, 0, array, 0, index);
						}
						if (index < pokers.Length)
						{
							Array.ConstrainedCopy(pokers, index, array, index + insertPokers.Length, pokers.Length - index);
						}
					}
					else
					{
						Array.ConstrainedCopy(insertPokers, 0, array, index + 1, insertPokers.Length);
						Array.ConstrainedCopy(pokers, 0, array, 0, index + 1);
						if (index < pokers.Length - 1)
						{
							Array.ConstrainedCopy(pokers, index + 1, array, index + insertPokers.Length + 1, pokers.Length - index - 1);
						}
					}
					return array;
				}
			}
			return null;
		}

		/// <summary>
		/// Tries each card as a seed, up to the last position that could still leave minPokerTotal
		/// cards, and gathers the later cards of the seed's style. The first seed that reaches
		/// minPokerTotal wins. With maxPokerTotal -1 the buffer is the hand size and count never
		/// equals -1, so every same-style card is collected.
		/// </summary>
		public static short[] getSameStylePoker(short[] pokers, IPokerAccount ps, int minPokerTotal, int maxPokerTotal, short minPokerCode = 0)
		{
			int num = pokers.Length;
			int i = 0;
			int lastStart = pokers.Length - minPokerTotal;
			int count = 0;
			short[] array;
			if (maxPokerTotal == -1)
			{
				array = new short[num];
			}
			else
			{
				array = new short[maxPokerTotal];
			}
			while (i <= lastStart)
			{
				array[0] = pokers[i];
				count = 1;
				short pokerStyle = Poker.getPokerStyle(array[0]);
				i++;
				int j = i;
				// When minPokerCode is given, a seed that is not stronger than it is skipped and
				// the scan moves to the next seed.
				if (minPokerCode <= 0 || ps.getPokerPower(array[0]) > ps.getPokerPower(minPokerCode))
				{
					while (j < num)
					{
						short pokerCode = pokers[j];
						j++;
						if (Poker.getPokerStyle(pokerCode) == pokerStyle)
						{
							array[count] = pokers[j - 1];
							count++;
							// Returns the full maxPokerTotal-sized buffer at once, with no
							// trimming.
							if (count >= minPokerTotal && count == maxPokerTotal)
							{
								return array;
							}
						}
					}
					if (count >= minPokerTotal)
					{
						short[] trimmed = new short[count];
						Array.ConstrainedCopy(array, 0, trimmed, 0, count);
						return trimmed;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Gives -1 when the list is null or the index is past its end.
		/// </summary>
		public static short getXPoker(short[] xPokers, int index)
		{
			if (xPokers == null || xPokers.Length <= index)
			{
				return -1;
			}
			return xPokers[index];
		}

		public static int getXPokerAvailableNum(short[] xPokers, int index)
		{
			if (xPokers != null)
			{
				return xPokers.Length - index;
			}
			return -1;
		}

		public static short[] getSamePoker(short[] pokers, IPokerAccount ps, int minPokerTotal, int maxPokerTotal, short minPokerCode = 0)
		{
			return PokerSameMaker.getSamePoker(pokers, ps, minPokerTotal, maxPokerTotal, minPokerCode);
		}

		public static short getShunMinPokerCode(short[] pokers, IPokerAccount ps)
		{
			return ps.getPokerCodeByIndex(PokerUtils.getShunMinPokerIndex(pokers, ps, 1));
		}

		public static short getShunMulMinPokerCode(short[] pokers, IPokerAccount ps, int sameTotal)
		{
			return ps.getPokerCodeByIndex(PokerUtils.getShunMinPokerIndex(pokers, ps, sameTotal));
		}

		public static int getShunMinPokerIndex(short[] pokers, IPokerAccount ps)
		{
			return PokerUtils.getShunMinPokerIndex(pokers, ps, 1);
		}

		/// <summary>
		/// Skips leading x cards and takes the rank index of the first real card. Each sameTotal
		/// leading x cards are counted as extending the run one rank lower. Example: sameTotal 2,
		/// two leading x cards and a first real index of 5 give 5 - 2/2 = 4.
		/// </summary>
		public static int getShunMinPokerIndex(short[] pokers, IPokerAccount ps, int sameTotal)
		{
			int i;
			int length;
			for (i = 0, length = pokers.Length; i < length; i++)
			{
				if (!ps.isXpoker(pokers[i]))
				{
					break;
				}
			}
			return ps.getPokerIndex(pokers[i]) - i / sameTotal;
		}

		/// <summary>
		/// Defaults: maxPokerTotal equals minPokerTotal, no minimum card (0), and selectionMode
		/// true.
		/// </summary>
		public static short[] getShun(short[] pokers, int minPokerTotal, IPokerAccount ps, bool tongHuaMode)
		{
			return PokerUtils.getShun(pokers, minPokerTotal, ps, tongHuaMode, minPokerTotal, 0);
		}

		public static short[] getShun(short[] pokers, int minPokerTotal, IPokerAccount ps, bool tongHuaMode, int maxPokerTotal, short minPokerCode)
		{
			return PokerUtils.getShun(pokers, minPokerTotal, ps, tongHuaMode, maxPokerTotal, minPokerCode, true);
		}

		public static short[] getShun(short[] pokers, int minPokerTotal, IPokerAccount ps, bool tongHuaMode, int maxPokerTotal, short minPokerCode, bool selectionMode)
		{
			return PokerShunMaker.getShun(pokers, minPokerTotal, ps, tongHuaMode, maxPokerTotal, minPokerCode, selectionMode);
		}

		public static short[] getShunDui(short[] pokers, int minPokerTotal, IPokerAccount ps, int maxPokerTotal, short minPokerCode, int sameTotal)
		{
			return PokerShunMulMaker.getShunDui(pokers, minPokerTotal, ps, maxPokerTotal, minPokerCode, sameTotal, true);
		}

		public static bool hasPoker(short[] pokers, short poker)
		{
			int i = 0;
			int num = pokers.Length;
			while (i < num)
			{
				if (pokers[i] == poker)
				{
					return true;
				}
				i++;
			}
			return false;
		}

		/// <summary>
		/// First asks for one card whose rank is not repeated and that beats minPokerCode. Failing
		/// that, in mustGetMode it takes the first non-x card stronger than minPokerCode, even if
		/// that breaks up a group.
		/// </summary>
		public static short[] getSinglePoker(short[] sortedPokers, short minPokerCode, IPokerAccount ps, bool mustGetMode)
		{
			short[] array = PokerUtils.getSinglePokers(sortedPokers, ps, minPokerCode, 1, 1);
			if (array != null && array.Length > 0)
			{
				return array;
			}
			if (mustGetMode)
			{
				int i = 0;
				int num = sortedPokers.Length;
				while (i < num)
				{
					if (!ps.isXpoker(sortedPokers[i]) && ps.getPokerPower(sortedPokers[i]) > ps.getPokerPower(minPokerCode))
					{
						return new short[]
						{
							sortedPokers[i]
						};
					}
					i++;
				}
			}
			return null;
		}

		/// <summary>
		/// Keeps cards whose value's filter bit overlaps the specifiedPokers mask; null when none
		/// do.
		/// </summary>
		public static short[] getSpecifiedPokers(short[] pokers, int specifiedPokers)
		{
			short[] array = new short[pokers.Length];
			int i;
			int j;
			int num;
			for (i = (num = 0), j = pokers.Length; i < j; i++)
			{
				if ((Poker.getFilters(new short[]
				{
					Poker.getPokerValue(pokers[i])
				}) & specifiedPokers) > 0)
				{
					array[num] = pokers[i];
					num++;
				}
			}
			if (num > 0)
			{
				short[] trimmed = new short[num];
				Array.ConstrainedCopy(array, 0, trimmed, 0, num);
				return trimmed;
			}
			return null;
		}

		/// <summary>
		/// Repeatedly pulls a group of exactly sameNum cards, appends it, and removes it from the
		/// working hand so the next call finds a different group. An empty result is returned, not
		/// null, when minPokerNum is 0 and no group exists.
		/// </summary>
		public static short[] getSamePokers(short[] sortedPokers, IPokerAccount ps, int sameNum, short minPokerCode, int minPokerNum, int maxPokerNum)
		{
			short[] array = new short[sortedPokers.Length];
			int num = 0;
			for (short[] group = PokerUtils.getSamePoker(sortedPokers, ps, sameNum, sameNum, minPokerCode); group != null; group = PokerUtils.getSamePoker(sortedPokers, ps, sameNum, sameNum, minPokerCode))
			{
				Array.ConstrainedCopy(group, 0, array, num, group.Length);
				num += group.Length;
				// Only when maxPokerNum is at least minPokerNum does reaching it stop the search.
				// Example: sameNum 2 and maxPokerNum 4 stop after two pairs.
				if (maxPokerNum >= minPokerNum && num >= maxPokerNum)
				{
					short[] trimmed = new short[num];
					Array.ConstrainedCopy(array, 0, trimmed, 0, num);
					return trimmed;
				}
				sortedPokers = PokerUtils.getSubPokers(sortedPokers, group);
			}
			if (num >= minPokerNum)
			{
				short[] trimmed = new short[num];
				Array.ConstrainedCopy(array, 0, trimmed, 0, num);
				return trimmed;
			}
			return null;
		}

		/// <summary>
		/// Relies on sortedPokers keeping equal ranks adjacent. A card counts as single when its
		/// rank index differs from the previous eligible card and from the next card. Example: rank
		/// indices [3,3,5,7,7] yield only the 5. X cards and cards not above minPokerCode are
		/// ignored.
		/// </summary>
		public static short[] getSinglePokers(short[] sortedPokers, IPokerAccount ps, short minPokerCode, int minPokerNum, int maxPokerNum)
		{
			if (sortedPokers.Length == 1)
			{
				if (!ps.isXpoker(sortedPokers[0]))
				{
					if (minPokerCode == 0 || ps.getPokerPower(sortedPokers[0]) > ps.getPokerPower(minPokerCode))
					{
						return new short[]
						{
							sortedPokers[0]
						};
					}
				}
				return null;
			}
			int i = 0;
			int length;
			int count = 0;
			length = sortedPokers.Length;
			short[] array = new short[length];
			short pokerCode = 0;
			int pokerIndex = 0;
			while (i < length)
			{
				if (!ps.isXpoker(sortedPokers[i]))
				{
					if (minPokerCode == 0 || ps.getPokerPower(sortedPokers[i]) > ps.getPokerPower(minPokerCode))
					{
						pokerIndex = ps.getPokerIndex(sortedPokers[i]);
						// pokerCode 0 means no eligible card has been seen yet; only eligible
						// cards update it.
						if (pokerCode == 0 || pokerIndex != ps.getPokerIndex(pokerCode))
						{
							if (i + 1 == length || pokerIndex != ps.getPokerIndex(sortedPokers[i + 1]))
							{
								array[count] = sortedPokers[i];
								count++;
								if (maxPokerNum >= minPokerNum && count == maxPokerNum)
								{
									short[] trimmed = new short[count];
									Array.ConstrainedCopy(array, 0, trimmed, 0, count);
									return trimmed;
								}
							}
						}
						pokerCode = sortedPokers[i];
					}
				}
				i++;
			}
			if (count >= minPokerNum)
			{
				short[] trimmed = new short[count];
				Array.ConstrainedCopy(array, 0, trimmed, 0, count);
				return trimmed;
			}
			return null;
		}

		/// <summary>
		/// Returns the cards after the first occurrence of slicePokerCode; null if it is missing or
		/// is the last card.
		/// </summary>
		public static short[] indexSlicePokers(short[] pokers, short slicePokerCode)
		{
			int i = 0;
			int num = pokers.Length;
			while (i < num)
			{
				if (pokers[i] == slicePokerCode)
				{
					i++;
					if (i < num)
					{
						short[] array = new short[num - i];
						Array.ConstrainedCopy(pokers, i, array, 0, array.Length);
						return array;
					}
					return null;
				}
				else
				{
					i++;
				}
			}
			return null;
		}

		/// <summary>
		/// True when every code in addPokers appears in socPokers. Counts are not compared, so
		/// [a,a] is contained in [a]; an empty addPokers gives true.
		/// </summary>
		public static bool contianer(short[] socPokers, short[] addPokers)
		{
			int i = 0;
			int addTotal;
			int j;
			int socTotal = socPokers.Length;
			addTotal = addPokers.Length;
			bool result = false;
			while (i < addTotal)
			{
				j = 0;
				result = false;
				while (j < socTotal)
				{
					if (socPokers[j] == addPokers[i])
					{
						result = true;
						break;
					}
					j++;
				}
				if (!result)
				{
					return false;
				}
				i++;
			}
			return true;
		}

		public static bool contianerSame(short[] socPokers, short[] addPokers, IPokerAccount ps)
		{
			int i = 0;
			int addTotal;
			int j;
			int socTotal = socPokers.Length;
			addTotal = addPokers.Length;
			bool result = false;
			while (i < addTotal)
			{
				j = 0;
				result = false;
				while (j < socTotal)
				{
					if (ps.isSame(socPokers[j], addPokers[i]))
					{
						result = true;
						break;
					}
					j++;
				}
				if (!result)
				{
					return false;
				}
				i++;
			}
			return true;
		}

		/// <summary>
		/// Overwrites the first card ps.isSame matches with replacePoker, in the caller's array,
		/// and reports whether one was found.
		/// </summary>
		public static bool replaceSame(short[] socPokers, short replacePoker, IPokerAccount ps)
		{
			int i = 0;
			int num = socPokers.Length;
			while (i < num)
			{
				if (ps.isSame(socPokers[i], replacePoker))
				{
					socPokers[i] = replacePoker;
					return true;
				}
				i++;
			}
			return false;
		}

		/// <summary>
		/// Pairs each card of aPokers with a distinct same card of bPokers, removing each match
		/// before the next search. Null arrays or unequal lengths give false.
		/// </summary>
		public static bool equalSame(short[] aPokers, short[] bPokers, IPokerAccount ps)
		{
			if (aPokers != null && bPokers != null && aPokers.Length == bPokers.Length)
			{
				int i = 0;
				int num = aPokers.Length;
				short[] array = bPokers;
				while (i < num)
				{
					short[] found = PokerUtils.findFirstSame(array, aPokers[i], ps);
					if (found == null)
					{
						return false;
					}
					array = PokerUtils.getSubPokers(array, found);
					i++;
				}
				return true;
			}
			return false;
		}

		public static short[] findFirstSame(short[] socPokers, short searchPoker, IPokerAccount ps)
		{
			int i = 0;
			int num = socPokers.Length;
			while (i < num)
			{
				if (ps.isSame(socPokers[i], searchPoker))
				{
					return new short[]
					{
						socPokers[i]
					};
				}
				i++;
			}
			return null;
		}

		/// <summary>
		/// Scans from startIndex and returns only once exactly minTotal matches are collected;
		/// fewer gives null.
		/// </summary>
		public static short[] findFirstSame(short[] socPokers, short searchPoker, IPokerAccount ps, int minTotal, int startIndex)
		{
			int i = startIndex;
			int num = socPokers.Length;
			int count = 0;
			short[] array = new short[minTotal];
			while (i < num)
			{
				if (ps.isSame(socPokers[i], searchPoker))
				{
					array[count] = socPokers[i];
					count++;
					if (count == minTotal)
					{
						return array;
					}
				}
				i++;
			}
			return null;
		}

		public static short[] getStylePokers(short style, params int[] values)
		{
			int i = 0;
			int num = values.Length;
			short[] array = new short[num];
			while (i < num)
			{
				int pokerV = values[i];
				array[i] = Poker.getPokerCode(pokerV, style);
				i++;
			}
			return array;
		}

		/// <summary>
		/// Keeps the first card of each getClearPokerCode key, so later cards sharing that key are
		/// dropped.
		/// </summary>
		public static short[] getFilterNoSamePokers(short[] pokers)
		{
			if (pokers == null)
			{
				return null;
			}
			short[] array = new short[pokers.Length];
			int count;
			int i = count = 0;
			int length = array.Length;
			Dictionary<short, bool> dictionary = new Dictionary<short, bool>();
			while (i < length)
			{
				short clearPokerCode = Poker.getClearPokerCode(pokers[i]);
				if (!dictionary.ContainsKey(clearPokerCode))
				{
					dictionary.Add(clearPokerCode, true);
					array[count] = pokers[i];
					count++;
				}
				i++;
			}
			if (count > 0)
			{
				short[] trimmed = new short[count];
				Array.ConstrainedCopy(array, 0, trimmed, 0, count);
				return trimmed;
			}
			return null;
		}

		public static short[] getFilterNoIterativePokers(short[] pokers)
		{
			if (pokers == null)
			{
				return null;
			}
			short[] array = new short[pokers.Length];
			int count;
			int i = count = 0;
			int length = array.Length;
			Dictionary<short, bool> dictionary = new Dictionary<short, bool>();
			while (i < length)
			{
				short pokerCode = pokers[i];
				if (!dictionary.ContainsKey(pokerCode))
				{
					dictionary.Add(pokerCode, true);
					array[count] = pokers[i];
					count++;
				}
				i++;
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
		/// Code 0 is never recorded as seen, so every 0 passes through while other repeats are
		/// dropped.
		/// </summary>
		public static short[] getFilterNoIterativePokersIgnore0(short[] pokers)
		{
			if (pokers == null)
			{
				return null;
			}
			short[] array = new short[pokers.Length];
			int count;
			int i = count = 0;
			int length = array.Length;
			Dictionary<short, bool> dictionary = new Dictionary<short, bool>();
			while (i < length)
			{
				short pokerCode = pokers[i];
				if (!dictionary.ContainsKey(pokerCode))
				{
					if (pokerCode != 0)
					{
						dictionary.Add(pokerCode, true);
					}
					array[count] = pokers[i];
					count++;
				}
				i++;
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
		/// Steps a 1-based seat or number with wraparound; adding maxNum keeps the dividend
		/// non-negative for steps back of up to maxNum. Example: num 4, maxNum 4, nextPre 1 gives
		/// 1; num 1, nextPre -1 gives 4.
		/// </summary>
		public static int getNextPokerNum(int num, int maxNum, int nextPre)
		{
			return (num - 1 + nextPre + maxNum) % maxNum + 1;
		}

		public static short[] getFilterPokersByStyle(short[] pokers, short style)
		{
			if (pokers == null)
			{
				return null;
			}
			short[] array = new short[pokers.Length];
			int count;
			int i = count = 0;
			int length = array.Length;
			while (i < length)
			{
				short pokerStyle = Poker.getPokerStyle(pokers[i]);
				if (pokerStyle == style)
				{
					array[count] = pokers[i];
					count++;
				}
				i++;
			}
			if (count > 0)
			{
				short[] trimmed = new short[count];
				Array.ConstrainedCopy(array, 0, trimmed, 0, count);
				return trimmed;
			}
			return null;
		}

		public static int countPokersByStyle(short[] pokers, short style)
		{
			if (pokers == null)
			{
				return 0;
			}
			int count = 0;
			int i = 0;
			int length = pokers.Length;
			while (i < length)
			{
				short pokerStyle = Poker.getPokerStyle(pokers[i]);
				if (pokerStyle == style)
				{
					count++;
				}
				i++;
			}
			return count;
		}

		/// <summary>
		/// Counts how many distinct styles 0 to 3 occur, skipping any style whose bit (1 &lt;&lt;
		/// style) is set in filterStyles. Example: filterStyles 1 ignores style 0.
		/// </summary>
		public static int countPokersByStyleTotal(short[] pokers, short filterStyles)
		{
			if (pokers == null)
			{
				return 0;
			}
			int count = 0;
			int i = 0;
			int length = pokers.Length;
			bool[] seenStyles = new bool[4];
			while (i < length)
			{
				short pokerStyle = Poker.getPokerStyle(pokers[i]);
				if ((filterStyles & 1 << pokerStyle) == 0)
				{
					if (pokerStyle < seenStyles.Length)
					{
						if (!seenStyles[pokerStyle])
						{
							seenStyles[pokerStyle] = true;
							count++;
						}
					}
				}
				i++;
			}
			return count;
		}
	}
}
