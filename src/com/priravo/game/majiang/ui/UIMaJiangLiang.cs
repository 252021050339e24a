/*
 * Runs the reveal step before declaring ready. liang starts from all of the player's tiles and
 * offers the triplets that keep a waiting hand. Each tile click moves the first triplet containing
 * that tile from the remaining tiles into the revealed set, then updates the on-screen lists and a
 * local temporary combination record. While a reveal is under way, getMySortedAllPoker returns
 * only the remaining tiles, so the base ready-hand logic works without the revealed ones.
 * sendDaTingPokers then sends the revealed tiles along with the discard, and setActivePokers(null)
 * undoes the whole step.
 */
using UnityEngine;
using com.priravo.game.poker.core;
using com.priravo.game.poker;
using com.priravo.game.poker.majiang;
using com.priravo.game.poker.message;
using com.priravo.net;
using com.priravo.game;
using com.priravo.game.poker.core.checks;

namespace com.priravo.game.majiang.ui
{
	/// <summary>
	/// Lets the player reveal triplets before declaring ready. Only triplets whose removal still leaves a
	/// waiting hand can be chosen.
	/// </summary>
	public class UIMaJiangLiang : UIMajiangTingControlerHandPoker
	{
		/// <summary>
		/// Combination type under which the revealed tiles are recorded as temporary local data.
		/// </summary>
		private const int KOU_PAI = 33;

		[SerializeField]
		private GameObject liangPaiPanel;
		/// <summary>
		/// When false, the temporary record is created with zeros in place of the revealed tile
		/// codes.
		/// </summary>
		[SerializeField]
		private bool showCouPai = false;
		/// <summary>
		/// Tiles revealed so far; null when nothing has been chosen.
		/// </summary>
		private short[] currentSelectPokers;

		private short[] myAllPokers;
		/// <summary>
		/// Tiles not yet revealed; while non-null, getMySortedAllPoker returns this list.
		/// </summary>
		private short[] surplusPokers;

		/// <summary>
		/// Temporary record, created on the first update and removed when the step is undone.
		/// </summary>
		private MsgPokerCombination kouPaiData;

		/// <summary>
		/// Both lists are subscribed and unsubscribed together; liang and _endSelectLiangPai pair
		/// the calls.
		/// </summary>
		private void startListener(bool b)
		{
			if (b)
			{
				handPokerList.onSelectionChange += onSelectPokers;
				moPokerList.onSelectionChange += onSelectPokers;
			}
			else
			{
				handPokerList.onSelectionChange -= onSelectPokers;
				moPokerList.onSelectionChange -= onSelectPokers;
			}
		}

		private void setSelection(short[] pokers)
		{
			handPokerList.setSelectedPokers(pokers);
			moPokerList.setSelectedPokers(pokers);
		}

		private void _setActivePokers(short[] pokers)
		{
			handPokerList.setActivePokers(pokers, 100);
			moPokerList.setActivePokers(pokers, 100);
		}


		private void setSurplusPokers(short[] pokers)
		{
			surplusPokers = pokers;
		}

		private void setDouPaiData(short[] pokers)
		{
			try
			{
				// The first call creates the record for the local seat. With showCouPai off, a
				// null list throws on Length and is caught, so no record exists until tiles are
				// chosen.
				if (kouPaiData == null)
				{
					int seatIndex = GameTable.instance.getMySeatIndex();
					if (!showCouPai)
					{
						pokers = new short[pokers.Length];
					}
					kouPaiData = PokerCominationData.instance.addLocalTempData(seatIndex, pokers, KOU_PAI, 2);
				}
				else
				{
					// Later calls replace the record's tiles and push it back with setData.
					kouPaiData.pokers = pokers;
					PokerCominationData.instance.setData(kouPaiData);
				}
			}
			catch (System.Exception) { }
		}

		private void updatePokerListShow()
		{
			// With nothing revealed, both lists are reloaded from the data source, the drawn list
			// from tag 4 of the local seat.
			if (currentSelectPokers == null)
			{
				handPokerList.setPokers(getMyHandPokers());
				int mySeatIndex = GameTable.instance.getMySeatIndex();
				short[] moPai = TagPokersDataCenter.instance.getSeatPokerByTag(mySeatIndex, 4);
				moPokerList.setPokers(moPai);
			}
			else
			{
				short[] handpokers = handPokerList.getPokers();
				if (handpokers != null)
				{
					// Otherwise, the revealed tiles are subtracted from what each list currently
					// shows.
					handpokers = PokerUtils.getSubPokers2(handpokers, currentSelectPokers);
					handPokerList.setPokers(handpokers);
				}
				handpokers = moPokerList.getPokers();
				if (handpokers != null)
				{
					handpokers = PokerUtils.getSubPokers2(handpokers, currentSelectPokers);
					moPokerList.setPokers(handpokers);
				}
			}

			setDouPaiData(currentSelectPokers);
		}

		private void onSelectPokers(short[] selectPokers)
		{
			// Only the first selected tile is used, to pick the first triplet that contains it.
			if (selectPokers == null || selectPokers.Length == 0) return;

			// Uses the same triplet checker as check; candidates come only from the tiles not yet
			// revealed.
			IPokerTypeChecker checker = MajiangTypeChecker.instance.getChecker(32);
			PokerType[] all = PokerCheckerUtils.getAllType(checker, surplusPokers, MajiangSort.majiangSorter);

			if (all == null) return;
			all = PokerCheckerUtils.getAllContainerPokerTypes(all, MajiangSort.majiangSorter, new short[] { selectPokers[0] });
			if (all != null)
			{
				// Example: with remaining tiles 2,2,2,5,5,5, a click on a 5 picks the 5-5-5
				// triplet and leaves 2,2,2 remaining.
				PokerType select = all[0];
				currentSelectPokers = PokerUtils.mergePokers(currentSelectPokers, select.pokers);
				setSurplusPokers(PokerUtils.getSubPokers(surplusPokers, select.pokers));
				setDouPaiData(currentSelectPokers);
				updatePokerListShow();
				check();
			}
		}

		/// <summary>
		/// Marks as active only the triplets whose removal still leaves a waiting hand. Returns false
		/// when no triplet exists.
		/// </summary>
		private bool check()
		{
			if (surplusPokers == null) return false;
			IPokerTypeChecker checker = MajiangTypeChecker.instance.getChecker(32);
			PokerType[] all = PokerCheckerUtils.getAllType(checker, surplusPokers, MajiangSort.majiangSorter);
			short[] hasActivePokers = null;
			if (all != null)
			{
				int i = 0, len = all.Length;
				short[] dui = null;
				short[] leftPokers = null;
				for (; i < len; i++)
				{
					dui = all[i].pokers;
					leftPokers = PokerUtils.getSubPokers(surplusPokers, dui);
					// Runs the ready-hand search, which subclasses such as K5XMaJiangTing
					// override, on the tiles left after removing this triplet.
					PokerType[] daTings = getDaTingPokers(leftPokers);
					if (daTings != null)
					{
						hasActivePokers = PokerUtils.mergePokers(hasActivePokers, dui);
					}
				}

				if (hasActivePokers == null)
				{
					// An empty array is passed rather than null; the lists receive null only when
					// the step is undone.
					hasActivePokers = new short[0];
				}
				_setActivePokers(hasActivePokers);
				// Returns true as soon as any triplet exists, even if none keeps a waiting hand.
				return true;
			}

			if (hasActivePokers == null)
			{
				hasActivePokers = new short[0];
			}
			_setActivePokers(hasActivePokers);
			return false;
		}

		public void liang()
		{
			// surplusPokers is cleared before getMySortedAllPoker, so that call returns the base's
			// full tile list rather than leftovers from an earlier reveal.
			surplusPokers = null;
			myAllPokers = getMySortedAllPoker();
			currentSelectPokers = null;
			surplusPokers = myAllPokers;
			updatePokerListShow();
			// With no triplets, the panel is skipped and the player goes straight to declaring ready.
			if (!check())
			{
				_endSelectLiangPai();
				ting();
			}
			else
			{
				liangPaiPanel.SetActive(true);
				startListener(true);
			}
		}

		public void endSelectLiangPai()
		{
			_endSelectLiangPai();
			ting();
		}

		private void _endSelectLiangPai()
		{
			liangPaiPanel.SetActive(false);
			startListener(false);
		}

		protected override void setActivePokers(short[] pokers)
		{
			// A null active list from the base is treated as cancelling: the panel closes, the
			// temporary record is removed and the lists are reloaded in full.
			base.setActivePokers(pokers);
			if (pokers == null)
			{
				_endSelectLiangPai();
				_setActivePokers(null);
				if(kouPaiData != null)
				{
					PokerCominationData.instance.removeTempData(kouPaiData);
					kouPaiData = null;
				}
				currentSelectPokers = null;
				updatePokerListShow();
			}
		}

		protected override void sendDaTingPokers(short[] daPoker)
		{
			if (currentSelectPokers != null)
			{
				// Revealed tiles travel in the same message as the discard, and the selection is
				// then forgotten.
				daPoker = PokerUtils.mergePokers(daPoker, currentSelectPokers);
			}
			base.sendDaTingPokers(daPoker);
			currentSelectPokers = null;
		}

		protected override short[] getMySortedAllPoker()
		{
			// Example: with 14 tiles and one triplet revealed, the base ready-hand logic sees the
			// other 11.
			if (surplusPokers != null)
			{
				return surplusPokers;
			}
			return base.getMySortedAllPoker();
		}
	}
}
