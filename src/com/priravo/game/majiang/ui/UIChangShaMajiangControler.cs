/*
 * Variant controller that adds two player actions to MyMaJiangUI. moHaiDi sends a combination
 * message with no tiles and type 1048576. gang2 offers the combinations tagged 524288, taken
 * either from server-supplied options or from the base gang() flow with tag 4096 relabelled. Local
 * combination checks test each discarded tile on its own and merge the results.
 */
using com.priravo.game.poker;
using com.priravo.game.poker.message;
using com.priravo.game.poker.core;
using com.priravo.game;
using com.priravo.game.poker.core.checks;
using com.priravo.game.poker.majiang;
using com.priravo.game.poker.ui;
using UnityEngine;
using com.priravo.utils;
using com.priravo.net;

namespace com.priravo.game.majiang.ui
{
	public class UIChangShaMajiangControler : MyMaJiangUI
	{
		/// <summary>
		/// True only while gang() runs as called from gang2, which tells checkUITag to relabel
		/// 4096.
		/// </summary>
		private bool gang2Mode = false;

		public void moHaiDi()
		{
			GameSocket.instance.send(new MsgPokerCombination(null, 0, 1048576));
		}

		public void gang2()
		{
			if (remoteDataCheckMode)
			{
				// A second call made while the options are already shown picks the first one.
				if (currentSelectPokerTypes != null && currentUITag == 524288)
				{
					onSelectPokerType(currentSelectPokerTypes[0]);
				}
				else
				{
					currentUITag = 524288;
					int mySeatIndex = GameTable.instance.getMySeatIndex();

					comnicationPokers = getCPGCheckPokers(524288);
					currentSelectPokerTypes = PokerCominationData.uiNoteInstance.getSeatPokerTypes(mySeatIndex, 524288);

					showSelectPokers(currentSelectPokerTypes);
					// With exactly one option, the recursive call finds currentUITag set and the
					// options present, so it selects that option straight away.
					if (currentSelectPokerTypes != null && currentSelectPokerTypes.Length == 1)
					{
						gang2();
					}
				}
			}
			else
			{
				gang2Mode = true;
				gang();
				gang2Mode = false;
			}
		}

		protected override int checkUITag(int uiTag)
		{
			if (uiTag == 4096 && gang2Mode)
			{
				uiTag = 524288;
			}
			return base.checkUITag(uiTag);
		}

		protected override PokerType[] cpgCheck(int type, short[] chuPai)
		{
			int mySeatIndex = GameTable.instance.getMySeatIndex();
			int stat = GamePokerData.getCurrent().getSeatPlayerStat(mySeatIndex);
			IPokerTypeChecker checker = MajiangTypeChecker.instance.getChecker(type);
			short[] mySortedPokers = getMyHandPokers();
			if (chuPai != null)
			{
				// Several discarded tiles are checked one at a time and the results merged, so
				// each option involves a single one of them.
				if (chuPai.Length == 1)
				{
					return getCpgCheck(type, chuPai, mySortedPokers, checker);
				}
				else
				{
					PokerType[] results = null;
					for (int i = 0, len = chuPai.Length; i < len; i++)
					{
						PokerType[] rs = getCpgCheck(type, new short[] { chuPai[i] }, mySortedPokers, checker);
						results = PokerTypeUtils.merge(results, rs);
					}
					return results;
				}
			}
			else
			{
				// With no discarded tile, the hand alone is checked through
				// getAllTypeIntersection.
				return PokerCheckerUtils.getAllTypeIntersection(checker, mySortedPokers, MajiangSort.majiangSorter);
			}
		}

		private PokerType[] getCpgCheck(int type, short[] chuPai, short[] mySortedPokers, IPokerTypeChecker checker)
		{
			if (chuPai != null)
			{
				// For type 0x40, the hand is first reduced by getSubSamePokers against the
				// discarded tile before searching.
				if (type == 0x40)
				{
					mySortedPokers = PokerUtils.getSubSamePokers(mySortedPokers, chuPai, MajiangSort.majiangSorter);
				}
				PokerType[] rs = MajiangCheckerUtils.getAllCheckPokerTypes(checker,
					                MajiangSort.majiangSorter,
					                mySortedPokers,
					                chuPai);

				// Duplicate options are filtered out before returning.
				return PokerCheckerUtils.filterSame(rs, MajiangSort.majiangSorter);
			}
			return null;
		}
	}

}
