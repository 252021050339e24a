/*
 * Extends the child-propagating result seat by filling a PokerList with this seat's cards from the
 * current game data, or clearing it when the message is null.
 */
using com.priravo.game.poker;
using com.priravo.game.poker.message;
using UnityEngine;

namespace com.priravo.game.ui
{
	public class UIWinLosePokerSeat: UIWinLoseChildrenSeat
	{
		[SerializeField]
		PokerList pokerList;
		
		public override void setGameResult (MsgGameAccountMul accountMsg)
		{
				base.setGameResult (accountMsg);
				
				if (pokerList != null) {
					if (accountMsg != null) {
							int roomID  = accountMsg.roomID;
							pokerList.setPokers (GamePokerData.getCurrent ().getSeatPokersArray (seatIndex));
					} else {
							pokerList.setPokers (null);
					}
				}
		}
	}
}
