/*
 * Seat that drives a countdown timer from the current game's action data. It captures the current
 * game data during onInit and subscribes to its state changes through checkSetEvent. On each
 * change it either sets the timer's end point or stops it. When no timer is assigned, both the
 * subscription and the initial sync are skipped.
 */
using UnityEngine;
using com.priravo.utils.ui;
using com.priravo.game.ui.sound;
using com.priravo.game.ui;

namespace com.priravo.game.poker.ui{
	public class UITimerSeat : UISeat {

		[SerializeField]
		private TimeCount timer;

		private GamePokerData current;

		protected override void onInit (){
			current = GamePokerData.getCurrent ();
			base.onInit ();
			if (timer == null) {
				return;
			}
			// The handler ignores its argument; this call only brings the timer in line with the
			// state at init time.
			onGameStatChange(-2);
		}
		protected override void onClear (){
			base.onClear ();
		}
		protected override void checkSetEvent (bool addEvent){
			base.checkSetEvent (addEvent);
			// Without a timer no handler is attached, so onGameStatChange never runs with a null
			// timer.
			if (timer == null) {
				return;
			}
			if (addEvent) {
				if (current != null) {
					current.onGameStatChange += onGameStatChange;
				}
			} else {
				if (current != null) {
					current.onGameStatChange -= onGameStatChange;
				}
			}
		}

		private void onGameStatChange(int actionIndex){
			if (current != null) {
				// A current action seat of -1 applies to every seat; otherwise only the acting
				// seat counts down, and the others stop.
				if (current.getCurrentActionSeatIndex () == -1 || current.getCurrentActionSeatIndex () == getSeatIndex()) {
					// A total of -1 means no time limit. Otherwise the end is start plus total: a
					// start of 1000 and a total of 15 give 1015, in whatever unit those values
					// use.
					if (current.getActionTimeTotal () == -1) {
						timer.stop ();
					} else {
						timer.setEndTimePoint (current.getCurrentActionStartTime () + current.getActionTimeTotal ());
					}
				} else {
					timer.stop();
				}
			}
		}
	}
}
