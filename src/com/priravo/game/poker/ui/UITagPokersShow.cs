/*
 * Shows the cards stored under one tag in a card list, following whichever seat most recently
 * changed that tag. It loads once at Start and reloads on each matching change event until
 * destroyed.
 */
using UnityEngine;
using com.priravo.game.poker.core;
using com.priravo.game.poker;

namespace com.priravo.game.poker.ui{
	public class UITagPokersShow : MonoBehaviour {
		[SerializeField]
		private AbstractPokerList pokerList;
		[SerializeField]
		private int showTag;
		/// <summary>
		/// Stays 0 until the first matching event, so the initial load reads seat 0.
		/// </summary>
		private int seatIndex;

		void Start () {
			TagPokersDataCenter.instance.onTagPokersChange += onSeatPokerChange;
			updatePokers ();
		}

		void OnDestroy(){
			TagPokersDataCenter.instance.onTagPokersChange -= onSeatPokerChange;

		}
			
		private void onSeatPokerChange(int seatIndex , int tag){
			if (tag == showTag) {
				this.seatIndex = seatIndex;
				updatePokers();
			}
			
		}
		protected void updatePokers(){
			if (pokerList == null) {
				return;
			}
			// If the seat has nothing under this tag, the tag-only lookup is used instead.
			short[] ps = TagPokersDataCenter.instance.getSeatPokerByTag (seatIndex, showTag);
			if (ps == null) {
				ps = TagPokersDataCenter.instance.getSeatPokerByTag (showTag);
			}
			pokerList.setPokers (ps);
		}
	}
}
