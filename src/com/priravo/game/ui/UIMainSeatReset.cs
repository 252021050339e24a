/*
 * Applies the base seat selection to its own seats and then to three more widget arrays. Each
 * array is walked in order. Entries whose index passes check get consecutive config indexes via
 * setSeatConfig, others are made unusable, and null entries are skipped without using up an index.
 */
using UnityEngine;

using com.priravo.game.poker.ui;

namespace com.priravo.game.ui
{
	public class UIMainSeatReset:UISeatReset
	{
		[SerializeField]
		private UIPokerSeatPlayerStatTip[] mainTipUIs;
		[SerializeField]
		private UIPokerSeatPlayerStatTip[] playerStats;
		[SerializeField]
		private UISeat[] pokerStats;
		public override void setSeatTotal (int seatTotal)
		{
			base.setSeatTotal (seatTotal);
			setSeatTotalUpdate (mainTipUIs, seatTotal);
			setSeatTotalUpdate (playerStats, seatTotal);
			setSeatTotalUpdate (pokerStats, seatTotal);
		}
		protected void setSeatTotalUpdate(UISeat[] seats, int seatTotal)
		{
			if (seats != null) {
				int i = 0, _i = seats.Length;
				int set = 0;
				for (; i < _i; i++) {
					UISeat seat = seats [i];
					if (seat != null) {
						if (check (seat,i,seatTotal)) {
							// Chosen UISeat entries get only setSeatConfig; setUseAble is called
							// here just with false.
							seat.setSeatConfig (set, seatTotal);
							set++;
						} else {
							seat.setUseAble (false);
						}
					}
				}
			}
		}

		protected void setSeatTotalUpdate(UIPokerSeatPlayerStatTip[] seats, int seatTotal)
		{
			if (seats != null) {
				int i = 0, _i = seats.Length;
				int set = 0;
				for (; i < _i; i++) {
					UIPokerSeatPlayerStatTip seat = seats [i];
					if (seat != null) {
						if (check (seat,i,seatTotal)) {
							// Tips are re-enabled first, since a call with another seat total may
							// have switched them off.
							seat.setUseAble(true);
							seat.setSeatConfig (set, seatTotal);
							set++;
						} else {
							seat.setUseAble (false);
						}
					}
				}
			}
		}
		protected bool check(UISeat seat,int i,int seatTotal){
			
			// The seat itself is not consulted; only its index and the seat total decide.
			return check (i,seatTotal);
		}
		protected bool check(UIPokerSeatPlayerStatTip seat,int i,int seatTotal){
			
			return check (i,seatTotal);
		}
	}
}
