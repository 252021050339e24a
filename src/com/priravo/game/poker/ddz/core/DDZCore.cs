/*
 * Finds playable card groups in a hand for the hint feature. Each get* finder takes the cards and
 * a minimum card code, asks PokerUtils using the shared sorter, and returns the group in play
 * order or null. The public getTiShi overloads sort their input and may first search a hand with
 * some cards set aside. They then pick a lead when there is no previous play, or search for a play
 * that beats bigPokers. When a PokerType is passed, it receives the chosen type and cards.
 * getMinPokerCode gives the card a play is ranked by.
 */
namespace com.priravo.game.poker.ddz.core
{
	using System;
	using com.priravo.game.poker.core;

	/**
	 * 斗地主游戏核心， 指定游戏出牌等逻辑
	 */
	public class DDZCore
	{
		/// <summary>
		/// Shared instance; beyond the two sorters built here, the finders keep no state between
		/// calls.
		/// </summary>
		public static readonly DDZCore instance = new DDZCore();
		private PokerSort sorter = new DDZSorter(true);
		private PokerSort sorter1 = new DDZSorter(false);

		/// <summary>
		/// 获取四张牌
		/// </summary>
		/// <param name="pokers"></param>
		/// <param name="minPokerCode"></param>
		/// <returns></returns>
		public short[] getPoker4(short[] pokers, short minPokerCode)
		{
			// Returns null early when the hand has fewer cards than the group needs, so PokerUtils
			// only sees hands that could hold it.
			if (pokers.Length < 4)
			{
				return null;
			}
			return PokerUtils.getSamePoker(pokers, sorter, 4, 4, minPokerCode);
		}

		/// <summary>
		/// <pre>
		/// 获取三带二(三带一对)。1把三张牌id一样数值不一样的牌 和1把二张牌id一样数值也一样的牌
		/// 如：点数为3、3、3、4、4
		/// </pre>
		/// </summary>
		/// <param name="pokers"></param>
		/// <param name="minPokerCode"></param>
		/// <returns></returns>
		public short[] get3Dai2(short[] pokers, short minPokerCode)
		{
			if (pokers.Length < 5)
			{
				return null;
			}
			// Only the triple is held to minPokerCode; the pair is taken from the remaining cards
			// with no minimum. So 3,3,3,4,4 against minimum 0 gives [3,3,3,4,4].
			short[] three = PokerUtils.getSamePoker(pokers, sorter, 3, 3, minPokerCode);
			if (three != null && pokers.Length > 3 + 1)
			{
				// Removing the triple first keeps its cards from being counted again as the pair.
				short[] tupian = PokerUtils.getSubPokers(pokers, three);
				short[] two = PokerUtils.getSamePoker(tupian, sorter, 2, 2, 0);
				if (two == null)
				{
					return null;
				}
				// Layout is triple in slots 0–2 and pair in 3–4; getMinPokerCode reads slot 0 for
				// this type.
				short[] ret = new short[3 + 2];
				ret[3] = two[0];
				ret[4] = two[1];
				System.Array.ConstrainedCopy(three, 0, ret, 0, 3);
				return ret;
			}
			return null;
		}

		/// <summary>
		/// 三带一
		/// </summary>
		/// <param name="pokers"></param>
		/// <param name="minPokerCode"></param>
		/// <returns></returns>
		public short[] get3Dai1(short[] pokers, short minPokerCode)
		{
			if (pokers.Length < 3 + 1)
			{
				return null;
			}
			// Cards that getSamePokers returns in groups of four are removed before the search, so
			// a triple is not cut out of a four of a kind.
			short[] sames = PokerUtils.getSamePokers(pokers, sorter, 4, 0, 0, -1);
			if (sames != null)
			{
				pokers = PokerUtils.getSubPokers(pokers, sames);
			}
			if (pokers == null || pokers.Length < 3 + 1)
			{
				return null;
			}
			short[] three = PokerUtils.getSamePoker(pokers, sorter, 3, 3, minPokerCode);
			if (three != null)
			{
				short[] tupian = PokerUtils.getSubPokers(pokers, three);
				short[] arr = new short[3 + 1];
				// The kicker is the single getSinglePoker finds above code 0 among the cards left
				// after the triple. The result is triple then kicker.
				short[] one = PokerUtils.getSinglePoker(tupian, 0, sorter, true);
				arr[3] = one[0];
				System.Array.ConstrainedCopy(three, 0, arr, 0, 3);
				return arr;
			}
			return null;
		}

		/// <summary>
		/// 获取三张牌
		/// </summary>
		/// <param name="pokers"></param>
		/// <param name="minPokerCode"></param>
		/// <returns></returns>
		public short[] getPoker3(short[] pokers, short minPokerCode)
		{
			if (pokers.Length < 3)
			{
				return null;
			}
			short[] three = PokerUtils.getSamePoker(pokers, sorter, 3, 3, minPokerCode);
			return three;
		}

		/// <summary>
		/// 获取对牌
		/// </summary>
		/// <param name="pokers"></param>
		/// <param name="minPokerCode">比这张牌放更大的对牌</param>
		/// <returns></returns>
		public short[] getDui(short[] pokers, short minPokerCode)
		{
			if (pokers.Length < 2)
			{
				return null;
			}
			short[] ret = PokerUtils.getSamePoker(pokers, sorter, 2, 2, minPokerCode);
			return ret;
		}

		/// <summary>
		/// 获取一组比目标牌大的牌
		/// </summary>
		/// <param name="pokers"></param>
		/// <param name="minPokerCode"></param>
		/// <returns></returns>
		public short[] getBigPokerArr(short[] pokers, short minPokerCode)
		{
			// The hand is sorted before the single search; the minimum code is compared through
			// the same sorter.
			Poker.sort(pokers, sorter);
			return PokerUtils.getSinglePoker(pokers, minPokerCode, sorter, true);
		}

		/// <summary>
		/// 获取大于minPokerCode的块数不小于minPokerTotal的连续顺
		/// </summary>
		/// <param name="pokers"></param>
		/// <param name="minPokerCode"></param>
		/// <param name="minPokerTotal">顺最小牌数</param>
		/// <param name="maxPokerTotal">顺牌的最大牌数,允许小于等于0的值表示不限制</param>
		/// <returns></returns>
		private short[] getShun(short[] pokers, short minPokerCode, int minPokerTotal, int maxPokerTotal)
		{
			// minPokerTotal and maxPokerTotal bound the run length. Passing the same value for
			// both, as the reply search does, asks for exactly that many cards.
			if (pokers.Length < minPokerTotal)
			{
				return null;
			}
			short[] sameArr = PokerUtils.getShun(pokers, minPokerTotal, sorter, false, maxPokerTotal, minPokerCode);
			return sameArr;
		}

		/// <summary>
		/// 获取对顺
		/// </summary>
		/// <param name="pokers"></param>
		/// <param name="minPokerCode"></param>
		/// <param name="pokerTotal">要求一定返回的牌数。小于等于0表示返回任意数量的对顺</param>
		/// <returns></returns>
		public short[] getShunDui(short[] pokers, short minPokerCode, int pokerTotal)
		{
			if (pokers.Length < 3 * 2)
			{
				return null;
			}
			// With pokerTotal 0 or less, the shortest run is three pairs (6 cards) and any length
			// is allowed. Otherwise pokerTotal is both the minimum and the required total.
			short[] shunDui = PokerUtils.getShunDui(pokers, pokerTotal > 0 ? pokerTotal : 3 * 2, sorter, pokerTotal, minPokerCode, 2);
			return shunDui;
		}

		/// <summary>
		/// 获取顺三
		/// </summary>
		/// <param name="pokers"></param>
		/// <param name="minPokerCode"></param>
		/// <param name="maxPokerTotal">要求一定返回的牌数,必须为3的倍数。小于等于0表示返回任意数量的顺三</param>
		/// <returns></returns>
		public short[] getShun3(short[] pokers, short minPokerCode, int maxPokerTotal)
		{
			if (pokers.Length < 3 * 2)
			{
				return null;
			}
			// A triple run needs at least two consecutive triples (6 cards); maxPokerTotal is
			// passed through as the required total.
			short[] shuns = PokerUtils.getShunDui(pokers, 3 * 2, sorter, maxPokerTotal, minPokerCode, 3);
			return shuns;
		}

		/// <summary>
		/// 获取顺三带二
		/// </summary>
		/// <param name="pokers"></param>
		/// <param name="minPokerCode"></param>
		/// <param name="maxPokerTotal">要求一定返回的牌数,必须为5的倍数。小于等于0表示返回任意数量的顺三带二</param>
		/// <returns></returns>
		public short[] getShun3And2(short[] pokers, short minPokerCode, int maxPokerTotal)
		{
			// The smallest case is two triples plus two pairs: 10 cards.
			if (pokers.Length < 3 * 2 + 2 * 2)
			{
				return null;
			}
			// A total card count is turned into triple-run cards by /5*3: 10 cards gives 6, which
			// is two triples. A value of 0 or less becomes -1, meaning any length.
			short[] shun3 = PokerUtils.getShunDui(pokers, 3 * 2, sorter, maxPokerTotal <= 0 ? -1 : maxPokerTotal / 5 * 3, minPokerCode, 3);
			if (shun3 != null)
			{
				// Each triple needs one pair from the leftover cards, with no minimum rank: 2
				// triples need exactly 4 pair cards.
				int totalGroup3 = shun3.Length / 3;
				short[] leftPs = PokerUtils.getSubPokers(pokers, shun3);
				short[] pokers2 = null;
				if (leftPs.Length >= totalGroup3 * 2)
				{
					pokers2 = PokerUtils.getSamePokers(leftPs, sorter, 2, 0, totalGroup3 * 2, totalGroup3 * 2);
					if (pokers2 != null)
					{
						// The triple run comes first, then the pairs.
						short[] shunDui = new short[shun3.Length + pokers2.Length];
						System.Array.ConstrainedCopy(shun3, 0, shunDui, 0, shun3.Length);
						System.Array.ConstrainedCopy(pokers2, 0, shunDui, shun3.Length, pokers2.Length);
						return shunDui;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// 获取顺三带一
		/// </summary>
		/// <param name="pokers"></param>
		/// <param name="minPokerCode"></param>
		/// <param name="maxPokerTotal">要求一定返回的牌数,必须为4的倍数。小于等于0表示返回任意数量的顺三带一</param>
		/// <returns></returns>
		public short[] getShun3And1(short[] pokers, short minPokerCode, int maxPokerTotal)
		{
			// The smallest case is two triples plus two singles: 8 cards.
			if (pokers.Length < 3 * 2 + 2)
			{
				return null;
			}
			// /4*3 maps a total to triple-run cards: 8 gives 6, so two triples and two singles.
			short[] shun3 = PokerUtils.getShunDui(pokers, 3 * 2, sorter, maxPokerTotal <= 0 ? -1 : maxPokerTotal / 4 * 3, minPokerCode, 3);
			if (shun3 != null)
			{
				int totalGroup3 = shun3.Length / 3;
				short[] leftPs = PokerUtils.getSubPokers(pokers, shun3);
				// If the exact number of singles cannot be found, the first totalGroup3 leftover
				// cards are copied instead; with fewer leftovers there is no play.
				short[] pokers2 = PokerUtils.getSinglePokers(leftPs, sorter, 0, totalGroup3, totalGroup3);
				if (pokers2 == null)
				{
					if (leftPs.Length < totalGroup3)
					{
						return null;
					}
					pokers2 = leftPs;
				}
				short[] shunDui = new short[shun3.Length + totalGroup3];
				System.Array.ConstrainedCopy(shun3, 0, shunDui, 0, shun3.Length);
				System.Array.ConstrainedCopy(pokers2, 0, shunDui, shun3.Length, totalGroup3);
				return shunDui;
			}
			return null;
		}

		/// <summary>
		/// <pre>
		/// 获取4带二(四带二只，四带两对)
		/// 如： (6,6,6,6)
		/// (3)四张牌加两个杂牌 如: (6,6,6,6,3,5)
		/// (4)四张牌加两对牌 如: (6,6,6,6,3,3,5,5)
		/// </pre>
		/// </summary>
		/// <param name="pokers"></param>
		/// <param name="minPokerCode"></param>
		/// <param name="pokerPice">要求一定返回的牌数,为6/8。小于等于0表示返回6张和8张的4带二</param>
		/// <returns></returns>
		public short[] get4And2(short[] pokers, short minPokerCode, int pokerPice)
		{
			if (pokers.Length < 4 + 2)
			{
				return null;
			}
			// The four must beat minPokerCode; the attached cards need not.
			short[] poker4 = PokerUtils.getSamePoker(pokers, sorter, 4, 4, minPokerCode);
			if (poker4 != null)
			{
				short[] xs = PokerUtils.getSubPokers(pokers, poker4);
				short[] liDui = null;
				short[] rets = null;
				// With pokerPice 8, or 0 or less, two pairs are tried first, so a free search
				// prefers the 8-card form. For example, 6,6,6,6,3,3,5,5 yields all eight.
				if (pokerPice == 4 + 2 * 2 || pokerPice <= 0)
				{
					if (xs.Length >= 4)
					{
						liDui = PokerUtils.getSamePokers(xs, sorter, 2, 0, 4, 4);
					}
				}
				if (liDui != null)
				{
					rets = new short[8];
					System.Array.ConstrainedCopy(liDui, 0, rets, 4, 4);
				}
				else
				{
					// Two singles are only tried when 6 cards are asked for or any size is
					// allowed. A request for 8 with no two pairs gives null.
					if (pokerPice == 4 + 2 || pokerPice <= 0)
					{
						short[] li = PokerUtils.getSinglePokers(xs, sorter, 0, 2, 2);
						if (li != null)
						{
							rets = new short[6];
							System.Array.ConstrainedCopy(li, 0, rets, 4, 2);
						}
						else
						{
							return null;
						}
					}
					else
					{
						return null;
					}
				}
				// The four fill slots 0–3 in both sizes; the attached cards were already copied
				// from slot 4.
				System.Array.ConstrainedCopy(poker4, 0, rets, 0, 4);
				return rets;
			}
			return null;
		}

		public short[] getDuiWang(short[] pokers)
		{
			// Collects cards of values 14 and 15, and accepts them only when exactly two come
			// back.
			short[] r = PokerUtils.getSpecifiedPokers(pokers, Poker.getFilters((short)14, (short)(14 + 1)));
			if (r != null && r.Length == 2)
			{
				return r;
			}
			return null;
		}

		/// <summary>
		/// 给出选择的牌,智能提示出牌的帮助函数
		/// </summary>
		/// <param name="bigPokers"></param>
		/// <param name="pokers"></param>
		/// <param name="xPokerMode"></param>
		/// <param name="pType"></param>
		/// <returns></returns>
		public short[] getTiShi(short[] bigPokers, short[] pokers, bool xPokerMode, PokerType pType)
		{
			if (bigPokers != null)
				Poker.sort(bigPokers, sorter);
			Poker.sort(pokers, sorter);
			// The hand without the cards subWangAndXPokers removes is searched first. If that
			// fails and nothing was removed, a second search on the same cards would also fail, so
			// null is returned.
			if (xPokerMode)
			{
				short[] p2 = PokerUtils.subWangAndXPokers(pokers, sorter);
				if (p2 != null)
				{
					short[] result = getTiShi(bigPokers, p2, pType);
					if (result != null)
					{
						return result;
					}
					if (pokers.Length == p2.Length)
					{
						return null;
					}
				}
			}
			return getTiShi(bigPokers, pokers, pType);
		}

		private short[] getTiShi(short[] bigPokers, short[] pokers, PokerType pType)
		{
			// No previous play means a free lead, which goes to the lead search with X mode on.
			if (bigPokers == null)
			{
				return getTiShi(pokers, true, pType);
			}
			else
			{
				// No hint is given against a joker pair.
				if (getDuiWang(bigPokers) != null)
				{
					return null;
				}
			}
			Poker.sort(bigPokers, sorter);
			//王炸
			short[] buf = getDuiWang(pokers);
			// A hand that is only the joker pair plays it at once, whatever the previous play.
			if (buf != null && buf.Length == pokers.Length)
			{
				if (pType != null)
				{
					pType.type = DDZPokerType.DUI_WANG;
					pType.pokers = buf;
				}
				return buf;
			}
			short minPokerCode;
			// For five or more cards, the previous play's type is found by trying each multi-card
			// finder on it. A finder only counts when it uses every card of bigPokers; its minimum
			// code and length then bound the search in the hand.
			if (bigPokers.Length >= 5)
			{ //大牌五张及以上
				// The first type that covers all of bigPokers sets the reply type. If the hand has
				// no such reply, the later types are tried, and finally any bomb or the joker
				// pair.
				buf = getShunDui(bigPokers, 0, -1);
				if (buf != null && buf.Length == bigPokers.Length)
				{ //连对
					minPokerCode = PokerUtils.getShunMulMinPokerCode(buf, sorter, 2);
					buf = getShunDui(pokers, minPokerCode, buf.Length);
					if (buf != null)
					{
						if (pType != null)
						{
							pType.type = DDZPokerType.SHUN_2;
							pType.pokers = buf;
						}
						return buf;
					}
				}
				buf = getShun3(bigPokers, 0, -1);
				if (buf != null && buf.Length == bigPokers.Length)
				{ //顺三
					minPokerCode = PokerUtils.getShunMulMinPokerCode(buf, sorter, 3);
					buf = getShun3(pokers, minPokerCode, buf.Length);
					if (buf != null)
					{
						if (pType != null)
						{
							pType.type = DDZPokerType.SHUN_3;
							pType.pokers = buf;
						}
						return buf;
					}
				}
				// A minimum of -1 lets any four match. Slot 0 of the result is one of the four and
				// becomes the minimum, and the reply must have the same 6 or 8 cards.
				buf = get4And2(bigPokers, -1, 0);
				if (buf != null && buf.Length == bigPokers.Length)
				{
					minPokerCode = buf[0];
					buf = get4And2(pokers, minPokerCode, buf.Length);
					if (buf != null)
					{
						if (pType != null)
						{
							pType.type = DDZPokerType.POKER4_2;
							pType.pokers = buf;
						}
						return buf;
					}
				}
				buf = getShun3And2(bigPokers, 0, bigPokers.Length);
				if (buf != null && buf.Length == bigPokers.Length)
				{ //顺三对
					minPokerCode = PokerUtils.getShunMulMinPokerCode(buf, sorter, 3);
					buf = getShun3And2(pokers, minPokerCode, buf.Length);
					if (buf != null)
					{
						if (pType != null)
						{
							pType.type = DDZPokerType.SHUN_3D1_DUI;
							pType.pokers = buf;
						}
						return buf;
					}
				}
				buf = getShun3And1(bigPokers, 0, bigPokers.Length);
				if (buf != null && buf.Length == bigPokers.Length)
				{ //顺三只
					minPokerCode = PokerUtils.getShunMulMinPokerCode(buf, sorter, 3);
					buf = getShun3And1(pokers, minPokerCode, buf.Length);
					if (buf != null)
					{
						if (pType != null)
						{
							pType.type = DDZPokerType.SHUN_3D1;
							pType.pokers = buf;
						}
						return buf;
					}
				}
				buf = getShun(bigPokers, 0, bigPokers.Length, bigPokers.Length);
				if (buf != null && buf.Length == bigPokers.Length)
				{ //顺
					minPokerCode = PokerUtils.getShunMinPokerCode(buf, sorter);
					buf = getShun(pokers, minPokerCode, buf.Length, buf.Length);
					if (buf != null)
					{
						if (pType != null)
						{
							pType.type = DDZPokerType.SHUN;
							pType.pokers = buf;
						}
						return buf;
					}
				}
				buf = get3Dai2(bigPokers, 0);
				if (buf != null && buf.Length == bigPokers.Length)
				{ //三带对
					minPokerCode = PokerUtils.getShunMulMinPokerCode(buf, sorter, 3);
					buf = get3Dai2(pokers, minPokerCode);
					if (buf != null)
					{
						if (pType != null)
						{
							pType.type = DDZPokerType.POKER3_1DUI;
							pType.pokers = buf;
						}
						return buf;
					}
				}
			}
			else if (bigPokers.Length == 4)
			{ //大牌等于四张
				// A bomb can only be beaten by a higher bomb or the joker pair. Returning null
				// here keeps the general bomb search at the end from offering a lower bomb.
				buf = getPoker4(bigPokers, 0);
				if (buf != null)
				{
					minPokerCode = bigPokers[0]; //炸弹
					buf = getPoker4(pokers, minPokerCode);
					if (buf != null)
					{
						if (pType != null)
						{
							pType.type = DDZPokerType.POKER4;
							pType.pokers = buf;
						}
						return buf;
					}
					buf = getDuiWang(pokers);
					if (buf != null)
					{
						if (pType != null)
						{
							pType.type = DDZPokerType.DUI_WANG;
							pType.pokers = buf;
						}
						return buf;
					}
					return null;
				}
				buf = get3Dai1(bigPokers, 0);
				if (buf != null)
				{
					// Three with one is compared by its triple, which get3Dai1 puts in slot 0.
					minPokerCode = buf[0]; //三带一
					if (Poker.getPokerValue(minPokerCode) == 16)
					{
						minPokerCode = PokerUtils.getShunMulMinPokerCode(buf, sorter, 3);
					}
					buf = get3Dai1(pokers, minPokerCode);
					if (buf != null)
					{
						if (pType != null)
						{
							pType.type = DDZPokerType.POKER3_1;
							pType.pokers = buf;
						}
						return buf;
					}
				}
			}
			else
			{ //大牌少于四张
				//获取炸弹
				buf = getPoker4(pokers, 0);
				// A hand that is exactly a four of a kind plays it as a bomb before the same-type
				// search.
				if (buf != null && buf.Length == pokers.Length)
				{
					if (pType != null)
					{
						pType.type = DDZPokerType.POKER4;
						pType.pokers = buf;
					}
					return buf;
				}
				switch (bigPokers.Length)
				{
					case 1:
						// Singles, pairs and triples only have to beat the first card of the
						// previous play.
						buf = getBigPokerArr(pokers, bigPokers[0]);
						if (buf != null)
						{
							if (pType != null)
							{
								pType.type = DDZPokerType.SINGLE;
								pType.pokers = buf;
							}
							return buf;
						}
						break;
					case 2:
						buf = getDui(pokers, bigPokers[0]);
						if (buf != null)
						{
							if (pType != null)
							{
								pType.type = DDZPokerType.DUI;
								pType.pokers = buf;
							}
							return buf;
						}
						break;
					case 3:
						buf = getPoker3(pokers, bigPokers[0]);
						if (buf != null)
						{
							if (pType != null)
							{
								pType.type = DDZPokerType.POKER3;
								pType.pokers = buf;
							}
							return buf;
						}
						break;
				}
			}
			// Every same-type search failed, so any bomb is offered, then the joker pair.
			buf = getPoker4(pokers, 0);
			if (buf != null)
			{
				if (pType != null)
				{
					pType.type = DDZPokerType.POKER4;
					pType.pokers = buf;
				}
				return buf;
			}
			buf = getDuiWang(pokers);
			if (buf != null)
			{
				if (pType != null)
				{
					pType.type = DDZPokerType.DUI_WANG;
					pType.pokers = buf;
				}
				return buf;
			}
			return null;
		}

		/// <summary>
		/// 获取智能提示出牌
		/// </summary>
		/// <param name="selectionPokers"></param>
		/// <param name="xPokerMode"></param>
		/// <returns></returns>
		public short[] getTiShi(short[] selectionPokers, bool xPokerMode)
		{
			return getTiShi(selectionPokers, xPokerMode, null);
		}

		/// <summary>
		/// 获取智能提示出牌
		/// </summary>
		/// <param name="selectionPokers"></param>
		/// <param name="xPokerMode"></param>
		/// <param name="pType"></param>
		/// <returns></returns>
		public short[] getTiShi(short[] selectionPokers, bool xPokerMode, PokerType pType)
		{
			// Lead search: the hand without the cards subXPokers removes is tried first, with the
			// same stop rule as the reply search.
			Poker.sort(selectionPokers, sorter);
			if (xPokerMode)
			{
				short[] p2 = PokerUtils.subXPokers(selectionPokers, sorter);
				if (p2 != null)
				{
					short[] atmp = getTiShiAndType(p2, pType);
					if (atmp != null)
					{
						return atmp;
					}
					if (selectionPokers.Length == p2.Length)
					{
						return null;
					}
				}
			}
			return getTiShiAndType(selectionPokers, pType);
		}

		private short[] getTiShiAndType(short[] selectionPokers, PokerType pType)
		{
			short[] ret;
			PokerType[] ptypes = DDZPokerTypeChecker.instance.check(selectionPokers, com.priravo.game.poker.core.DDZSorter.sorter3toA);
			// The order below sets the lead's shape. Runs with kickers come first, then plain
			// runs, four with two, three with kickers, bombs, triples, pairs, the joker pair and
			// finally a single. Because get4And2 comes before getPoker4, a four of a kind with
			// spare cards can be offered as four with two rather than as a bomb.
			ret = getShun3And2(selectionPokers, 0, -1);
			if (ret != null)
			{
				if (pType != null)
				{
					pType.type = DDZPokerType.SHUN_3D1_DUI;
					pType.pokers = ret;
				}
				return ret;
			}
			ret = getShun3And1(selectionPokers, 0, -1);
			if (ret != null)
			{
				if (pType != null)
				{
					pType.type = DDZPokerType.SHUN_3D1;
					pType.pokers = ret;
				}
				return ret;
			}
			ret = getShun3(selectionPokers, 0, -1);
			if (ret != null)
			{
				if (pType != null)
				{
					pType.type = DDZPokerType.SHUN_3;
					pType.pokers = ret;
				}
				return ret;
			}
			ret = getShunDui(selectionPokers, 0, -1);
			if (ret != null)
			{
				if (pType != null)
				{
					pType.type = DDZPokerType.SHUN_2;
					pType.pokers = ret;
				}
				return ret;
			}
			// A plain straight needs at least 5 cards, with no upper limit.
			ret = getShun(selectionPokers, 0, 5, -1);
			if (ret != null)
			{
				if (pType != null)
				{
					pType.type = DDZPokerType.SHUN;
					pType.pokers = ret;
				}
				return ret;
			}
			// Any size is accepted here; the type follows the length of the play that comes
			// back.
			ret = get4And2(selectionPokers, 0, -1);
			if (ret != null)
			{
				if (pType != null)
				{
					pType.type = ret.Length == 4 + 2 ? DDZPokerType.POKER4_2 : DDZPokerType.POKER4_2DUI;
					pType.pokers = ret;
				}
				return ret;
			}
			ret = get3Dai2(selectionPokers, 0);
			if (ret != null)
			{
				if (pType != null)
				{
					pType.type = DDZPokerType.POKER3_1DUI;
					pType.pokers = ret;
				}
				return ret;
			}
			ret = get3Dai1(selectionPokers, 0);
			if (ret != null)
			{
				if (pType != null)
				{
					pType.type = DDZPokerType.POKER3_1;
					pType.pokers = ret;
				}
				return ret;
			}
			ret = getPoker4(selectionPokers, 0);
			if (ret != null)
			{
				if (pType != null)
				{
					pType.type = DDZPokerType.POKER4;
					pType.pokers = ret;
				}
				return ret;
			}
			ret = getPoker3(selectionPokers, 0);
			if (ret != null)
			{
				if (pType != null)
				{
					pType.type = DDZPokerType.POKER3;
					pType.pokers = ret;
				}
				return ret;
			}
			ret = getDui(selectionPokers, 0);
			if (ret != null)
			{
				if (pType != null)
				{
					pType.type = DDZPokerType.DUI;
					pType.pokers = ret;
				}
				return ret;
			}
			ret = getDuiWang(selectionPokers);
			if (ret != null)
			{
				if (pType != null)
				{
					pType.type = DDZPokerType.DUI_WANG;
					pType.pokers = ret;
				}
				return ret;
			}
			ret = getBigPokerArr(selectionPokers, 0);
			if (ret != null)
			{
				if (pType != null)
				{
					pType.type = DDZPokerType.SINGLE;
					pType.pokers = ret;
				}
				return ret;
			}
			return null;
		}

		/// <summary>
		/// 提示当前用户能出的最小牌集合
		/// </summary>
		/// <param name="pokers"></param>
		/// <returns></returns>
		public short[] getMinPokers(short[] pokers)
		{
			// After sorting, the result is every card sharing the value of the card in slot 0, or
			// null when that card is an X card.
			Poker.sort(pokers, sorter);
			if (sorter.isXpoker(pokers[0]))
			{
				return null;
			}
			short[] r = PokerUtils.getSpecifiedPokers(pokers, Poker.getFilters(Poker.getPokerValue(pokers[0])));
			return r;
		}

		public static short getMinPokerCode(short[] pokers, int pokerType)
		{
			// Runs are ranked by their lowest group, found through sorter3toA. Every other type is
			// ranked by slot 0, which the finders fill with the main group.
			if (pokers == null)
			{
				return 0;
			}
			switch (pokerType)
			{
				case DDZPokerType.SHUN:
					return PokerUtils.getShunMinPokerCode(pokers, DDZSorter.sorter3toA);
				case DDZPokerType.SHUN_2:
					return PokerUtils.getShunMulMinPokerCode(pokers, DDZSorter.sorter3toA, 2);
				case DDZPokerType.SHUN_3:
				case DDZPokerType.SHUN_3D1:
				case DDZPokerType.SHUN_3D1_DUI:
					return PokerUtils.getShunMulMinPokerCode(pokers, DDZSorter.sorter3toA, 3);
			}
			return pokers[0];
		}
	}
}
