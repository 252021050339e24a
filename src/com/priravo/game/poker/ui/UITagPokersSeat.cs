/*
 * Seat widget that shows the cards stored in a shared tagged-card store for this seat and one
 * configured tag. It subscribes during onInit and unsubscribes during onClear. Each change event
 * carrying the matching tag either reloads this seat's cards or, if another seat changed, calls a
 * virtual hook. It also reloads whenever updateShow finds that the seat index differs from the one
 * last loaded.
 */
using UnityEngine;
using com.priravo.game.poker.core;
using com.priravo.game.poker;

namespace com.priravo.game.poker.ui{
	public class UITagPokersSeat : com.priravo.game.ui.UIBaseSeat {
		[SerializeField]
		private AbstractPokerList pokerList;
		[SerializeField]
		private int showTag;

		/// <summary>
		/// Starts at -1 so the first updateShow after a seat is assigned always reloads the cards.
		/// </summary>
		private int lastSeatIndex = -1;

		protected override void onInit (){
			base.onInit ();
			if (pokerList == null) {
				pokerList = GetComponent<AbstractPokerList> ();
			}
			TagPokersDataCenter.instance.onTagPokersChange += onSeatPokerChange;
			updatePokers ();
		}

		protected override void onClear (){
			base.onClear ();
			TagPokersDataCenter.instance.onTagPokersChange -= onSeatPokerChange;
		}

		/// <summary>
		/// Events for other tags are ignored; a matching tag for another seat goes to
		/// onOtherPokersChange, which subclasses can override.
		/// </summary>
		private void onSeatPokerChange(int seatIndex , int tag){
			if (tag == showTag) {
				if(seatIndex == getSeatIndex()){
					updatePokers();
				}else{
					onOtherPokersChange();
				}
			}
		}
		protected virtual void onOtherPokersChange(){

		}

		protected override void updateShow (){
			base.updateShow ();
			if (lastSeatIndex != getSeatIndex ()) {
				updatePokers();
			}
		}

		protected void updatePokers(){
			if (pokerList == null) {
				return;
			}
			// The seat index is recorded before the lookup so updateShow can tell when the seat
			// changes later.
			int seatIndex = lastSeatIndex = getSeatIndex();
			short[] pokers = TagPokersDataCenter.instance.getSeatPokerByTag (seatIndex, showTag);
			updatePokers (pokers);
		}

		protected virtual void updatePokers (short[] pokers){
			pokerList.setPokers (pokers);
		}


		/// <summary>
		/// Reloads the cards, then logs the seat, tag and card count, or a message when the seat
		/// has no cards for this tag.
		/// </summary>
		public void test(){
			updatePokers ();
			short[] ps = TagPokersDataCenter.instance.getSeatPokerByTag (getSeatIndex(), showTag);
			GLog.log ("seatIndex::::" + getSeatIndex () + " showTag:" + showTag);
			if (ps != null) {
				GLog.log (ps.Length);
			} else {
				GLog.log ("no has pokers ");
			}
		}
	}
}
