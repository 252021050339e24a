/*
 * Fills the settlement panel from a MsgGameAccountMul: the tag switch shows the overall result,
 * each UIWinLoseSeat receives the result, and the local seat's outcome drives win, draw and lose
 * objects, a sound and a text line. Passing null clears the text and hides the outcome objects.
 */
using UnityEngine;
using com.priravo.game.message;

using com.priravo.game.poker.message;
using com.priravo.utils;
using UnityEngine.UI;

namespace com.priravo.game.ui
{
	public class UIGameAccountPanel : UIDisplayTagSwitch
    {
        [SerializeField]
        private string[] myWinLoseInfos = new string[] { "你输了", string.Empty, "你赢了" };


        [SerializeField]
        private UIWinLoseSeat[] winLoseSeats;

        [SerializeField]
        private Text myInfo;
        
        [SerializeField]
        private AudioClip[] myWinLostSounds;

        [SerializeField]
        private GameObject[] winDisplayObjects;
        [SerializeField]
        private GameObject[] heDisplayObjects;
        [SerializeField]
        private GameObject[] loseDisplayObjects;

        [SerializeField]
        private bool orderByWinSeatIndex = false;
      

		public void setGameResult (MsgGameAccountMul msg)
		{
			int i = 0;
			int seatNum = winLoseSeats.Length;
			int firstSeat = 0;
            if (msg != null)
            {
                firstSeat = msg.winnerSeatIndex;
                showTag(msg.gameResult);
            }
            // An exception from one seat ends the loop and is logged, but the local player's
            // result below is still applied.
            try
            {
                for (i = 0; i < seatNum; i++)
                {
                    // With orderByWinSeatIndex, seat i is drawn at the position SeatUtils gives
                    // relative to the winner's seat and also receives i; with a null message
                    // firstSeat stays 0, so this branch still runs.
                    if (orderByWinSeatIndex && firstSeat > -1)
                    {
                        int displayIndex = SeatUtils.getDisplayIndexBySeatIndex(i, firstSeat, seatNum);
                        winLoseSeats[displayIndex].setGameResult(msg, i);
                    }
                    else
                    {
                        winLoseSeats[i].setGameResult(msg);
                    }
                } 
            }
            catch (System.Exception e)
            {
                GLog.error(e.ToString());
            }
			int mySeatIndex = GameTable.instance.getMySeatIndex ();
			if(msg != null){
				short winlose = msg.gameResults[mySeatIndex];
                // The objects react only to exactly 1, 0 and -1, while the index below goes by
                // sign: -1 gives 0 (lose text), 0 gives 1, and 1 or 3 gives 2 (win text).
                PriravoUtils.setActives(winDisplayObjects, winlose == 1);
                PriravoUtils.setActives(heDisplayObjects, winlose == 0);
                PriravoUtils.setActives(loseDisplayObjects, winlose == -1);
                
				if(winlose < 0){
					winlose = 0;
				}else if(winlose > 0){
					winlose = 2;
				}else{
					winlose = 1;
				}
                // A missing or short sound array just skips the sound.
                if (myWinLostSounds != null && myWinLostSounds.Length > winlose && myWinLostSounds[winlose] != null)
                {
                    SoundPlayer.getInstance().playUISound(myWinLostSounds[winlose]);
                }
               
                if (myInfo != null)
                {
                    myInfo.text = myWinLoseInfos[winlose];
                }
		    }else{
                if (myInfo != null)
                { 
                    myInfo.text = string.Empty;
                }
				PriravoUtils.setActives(winDisplayObjects, false);
				PriravoUtils.setActives(heDisplayObjects, false);
				PriravoUtils.setActives(loseDisplayObjects, false);
			}
        }
    }
}
