/*
 * Seat that shows its hand as grouped card types in a card-type list, on top of the timer
 * behaviour inherited from its base. It subscribes to seat card changes on the current game data.
 * For this seat, it reloads the hand either at the end of the frame or, when inactive, at once.
 * Each reload rebuilds the groups from the raw cards, reusing the previous grouping.
 */
using UnityEngine;
using System.Collections;
using com.priravo.game.poker.core;
using com.priravo.game.poker.zipai;

namespace com.priravo.game.poker.ui {
	public class UIZipaiSeat : UITimerSeat {
		[SerializeField]
		private AbstractPokerTypeList pokerList;
		/// <summary>
		/// Separate from the base class's private field of the same name; this copy is used only
		/// for the seat card subscription.
		/// </summary>
		private GamePokerData current;
		private PokerType[] pokerTypes;

		private Coroutine laterCon;
		private short[] lastPokers;

		protected override void onInit (){
			base.onInit ();
			if (pokerList == null) {
				pokerList = GetComponent<AbstractPokerTypeList> ();
			}
			current = GamePokerData.getCurrent ();

			if(current != null){
				current.onSeatPokersChange += onSeatPokerChange;
			}

			updatePokers ();
		}

		protected override void onClear (){
			base.onClear ();
			if(current != null){
				current.onSeatPokersChange -= onSeatPokerChange;
			}
		}



		/// <summary>
		/// While active, the reload waits until the end of the frame, and a newer change replaces
		/// the pending one, so several changes in a frame cause one rebuild. Inactive objects
		/// cannot start coroutines, so they reload at once.
		/// </summary>
		private void onSeatPokerChange(int seatIndex){
			if (seatIndex == getSeatIndex()) {
					if(isActiveAndEnabled){
						if(laterCon != null){
							StopCoroutine(laterCon);
						}
						laterCon = StartCoroutine(laterToUpdate());
					}else{
						updatePokers();
					}
			}
		}
		IEnumerator laterToUpdate(){
			yield return new WaitForEndOfFrame();
			updatePokers();
		}

		protected void updatePokers(){
			if (pokerList == null) {
				return;
			}
			if (GamePokerData.getCurrent () == null) {
				return;
			}
			int seatIndex = getSeatIndex();
			short[] pokers = GamePokerData.getCurrent ().getSeatPokersArray (seatIndex);
			GLog.log ("手牌数据 seatIndex：" + seatIndex);
			// An empty or null hand clears the grouping, so the next non-empty hand is grouped
			// from scratch.
			if(pokers == null || pokers.Length == 0){
				pokerTypes = null;
			}else{
				// The previous pokerTypes is passed in so the rebuild can start from the existing
				// groups.
				pokerTypes = ZipaiCheckerUtils.resynPokersFromPokerTypes(pokerTypes , pokers ,ZipaiSort.ZipaiSorter);
			}
			lastPokers = pokers;
			PokerTest.printMajiangTypes(pokerTypes);
			pokerList.setPokerTypes (pokerTypes);
		}

		/// <summary>
		/// Returns false for null new cards and true when there were no previous cards. Otherwise
		/// it returns true when getSubPokers2 on the new and previous cards yields nothing.
		/// </summary>
		private bool hasNewAdd(short[] socPokers , short[] newPokers){
			if(newPokers == null){
				return false;
			}
			if(socPokers == null || socPokers.Length == 0){
				return true;
			}
			short[] subPokers = PokerUtils.getSubPokers2(newPokers , socPokers);

			return subPokers == null || subPokers.Length == 0;
		}
	}
}
