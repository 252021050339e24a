/*
 * Result seat that, after the base update, points a poker-type hand display and its child seat
 * views at its seat index. A null message sets the display to -1 and leaves the children
 * untouched.
 */
using com.priravo.game.poker.message;
using com.priravo.game.poker.ui;
using UnityEngine;

namespace com.priravo.game.ui
{
	public class UIWinLoseMajiangSeatPokerType: UIWinLoseSeat
	{
        [SerializeField]
        PokerCombinationPokerTypeShow pokerList;//玩家最终牌列表显示控件

        [SerializeField]
		UIBaseSeat[] uiSeats;

        public override void setGameResult(MsgGameAccountMul accountMsg)
        {
            base.setGameResult(accountMsg);

            if (pokerList != null)
            {
                if (accountMsg != null)
                {
                    pokerList.setSeatIndex(seatIndex);
                }
                else 
                {
                    pokerList.setSeatIndex(-1);
                }
            }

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
