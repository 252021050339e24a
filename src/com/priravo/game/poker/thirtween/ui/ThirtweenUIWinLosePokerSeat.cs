/*
 * Extends the base seat result display with the seat's final poker combinations from
 * PokerCominationData.
 */
using UnityEngine;
using com.priravo.game.ui;
using com.priravo.game.poker;

namespace com.priravo.game.poker.thirtween.ui
{
	public class ThirtweenUIWinLosePokerSeat : UIWinLoseChildrenSeat
	{
		[SerializeField]
		private SpecialPokerUI specialPokerList;
		[SerializeField]
		private ComparePokerUI pokerList;

		public override void setGameResult(com.priravo.game.poker.message.MsgGameAccountMul accountMsg){
			base.setGameResult (accountMsg);
			// Both displays must be assigned; otherwise only the base result is shown.
			if (pokerList != null && specialPokerList != null) {
                specialPokerList.toClear();
				pokerList.toClear();
                specialPokerList.gameObject.SetActive(false);
                pokerList.gameObject.SetActive(false);
				com.priravo.game.poker.message.MsgPokerCombination[] combinations = PokerCominationData.instance.getSeatPokerCombinations (seatIndex);
				if (combinations != null) {
					this.userInfo.gameObject.SetActive (true);
					foreach (com.priravo.game.poker.message.MsgPokerCombination combination in combinations) {
						// Tag 0 marks a special hand that is shown on its own, so the loop stops
						// there. Any other tag n goes to compare row n - 1, so for example tag 2
						// fills row 1.
						if (combination.tag == 0) {
							specialPokerList.gameObject.SetActive (true);
							specialPokerList.setPokerType(combination.pokers,combination.type);
							break;
						} else {
							pokerList.gameObject.SetActive (true);
							pokerList.showPokserByIndex (combination.pokers,combination.tag - 1);
							pokerList.setPokerType(combination.type,combination.tag - 1);
						}
					}
				} else {
					// When the seat has no combinations, the user info and both displays are
					// hidden.
					this.userInfo.gameObject.SetActive (false);
					specialPokerList.toClear ();
					pokerList.toClear ();
					specialPokerList.gameObject.SetActive (false);
					pokerList.gameObject.SetActive (false);
				}
			}
		}
    }

}
