/*
 * Result seat that passes its seat index to its child seat views after the base update; with a
 * null message the children keep their current index.
 */
using com.priravo.game.poker.message;
using UnityEngine;

namespace com.priravo.game.ui
{
	public class UIWinLoseChildrenSeat: UIWinLoseSeat
	{
		[SerializeField]
		UIBaseSeat[] uiSeats;
		
		public override void setGameResult (MsgGameAccountMul accountMsg)
		{
			base.setGameResult(accountMsg);
			
			if (uiSeats != null) {
				for (int i=0, imax=uiSeats.Length; i<imax; i++) {
					if (accountMsg != null) {
						uiSeats [i].setSeatIndex (seatIndex);
					}
				}
			}
		}
	}
}
