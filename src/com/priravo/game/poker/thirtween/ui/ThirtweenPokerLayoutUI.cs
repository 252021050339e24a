/*
 * Mirrors the three poker rows held by ThirtweenGameData into three PokerLists. Each row's back
 * button is enabled only while that row holds pokers, and the all-back button only while PosState
 * is positive. Start subscribes to the three row events and the current game's new-game event, and
 * OnDestroy removes the same handlers. The do methods forward button presses to GameThirtween.
 */
using com.priravo.game;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker.thirtween.ui
{
	public class ThirtweenPokerLayoutUI : MonoBehaviour
	{

		/// <summary>
		/// Chooses whether setBtnActive changes a button's interactable flag or activates and
		/// deactivates its whole game object.
		/// </summary>
		public enum CtrlMode{
			interactable,active
		}


		[SerializeField]
		private PokerList pokerFirst;
		[SerializeField]
		private PokerList pokerSecond;
		[SerializeField]
		private PokerList pokerThird;

		[SerializeField]
		private Button firstBackBtn;
		[SerializeField]
		private Button secondBackBtn;
		[SerializeField]
		private Button thirdBackBtn;
		[SerializeField]
		private Button allBackBtn;

		public CtrlMode btnCtrlMode;

		/// <summary>
		/// Cached so that OnDestroy unsubscribes from the same game data that Start subscribed to.
		/// </summary>
		private GamePokerData current;

		// Use this for initialization
		void Start ()
		{
			ThirtweenGameData.instance.onFirstPokersChange += onFirstPokersChange;
			ThirtweenGameData.instance.onSecondPokersChange += onSecondPokersChange;
			ThirtweenGameData.instance.onThirdPokersChange += onThirdPokersChange;

			current = GamePokerData.getCurrent();
			if (current != null) {
				current.onNewGame += onNewGame;
			}
		}

		/// <summary>
		/// Clears the three rows on a new game without changing any button state.
		/// </summary>
		private void onNewGame(){
			pokerFirst.setPokers(null);
			pokerSecond.setPokers (null);
			pokerThird.setPokers (null);
		}

		void OnDestroy ()
		{
			if (current != null) {
				current.onNewGame -= onNewGame;
			}
			ThirtweenGameData.instance.onFirstPokersChange -= onFirstPokersChange;
			ThirtweenGameData.instance.onSecondPokersChange -= onSecondPokersChange;
			ThirtweenGameData.instance.onThirdPokersChange -= onThirdPokersChange;
		}

		private void onFirstPokersChange(short[] pokers){
			pokerFirst.setPokers (pokers);
			if (pokers != null) {
				setBtnActive(firstBackBtn,true);
			} else {
				setBtnActive(firstBackBtn,false);
			}
			posStateChangeHandler ();
		}

		private void onSecondPokersChange(short[] pokers){
			pokerSecond.setPokers (pokers);
			if (pokers != null) {
				setBtnActive(secondBackBtn,true);
			} else {
				setBtnActive(secondBackBtn,false);
			}
			posStateChangeHandler ();
		}

		private void onThirdPokersChange(short[] pokers){
			pokerThird.setPokers (pokers);
			if (pokers != null) {
				setBtnActive(thirdBackBtn,true);
			} else {
				setBtnActive(thirdBackBtn,false);
			}
			posStateChangeHandler ();
		}

		private void posStateChangeHandler(){
			// Checked after every row change so that the all-back button follows PosState.
			if (ThirtweenGameData.instance.PosState > 0) {
				setBtnActive(allBackBtn,true);
			} else {
				setBtnActive(allBackBtn,false);
			}
		}

		private void setBtnActive(Button btn,bool active){
			if (btn != null) {
				if (btnCtrlMode == CtrlMode.interactable) {
					btn.interactable = active;
				} else if (btnCtrlMode == CtrlMode.active) {
					btn.gameObject.SetActive (active);
				}
			}
		}

		public void doFirstBack() {
			GameThirtween.instance.firstBack();
		}
		public void doSecondBack() {
			GameThirtween.instance.secondBack();
		}
		public void doThirdBack() {
			GameThirtween.instance.thirdBack();
		}
		public void doAllBack() {
			GameThirtween.instance.allBack();
		}

	}

}
