/*
 * Extends the base seat result view to show, for this seat, a settlement status tag and the card
 * combinations held in PokerCominationData. The base setGameResult runs first, and everything here
 * is skipped when pokerList is unassigned.
 */
using com.priravo.game.poker;
using com.priravo.game.poker.core;
using com.priravo.game.poker.message;
using com.priravo.game.ui;
using UnityEngine;

namespace com.priravo.game.ui
{
    public class UIWinLoseZipaiSeat : UIWinLoseSeat
    {
        [SerializeField]
        private AbstractPokerTypeList pokerList;

        [SerializeField]
        private UIDisplayTagSwitch setellementStatShow;

        public override void setGameResult(MsgGameAccountMul accountMsg)
        {
            base.setGameResult(accountMsg);
            if (pokerList != null)
            {
                if (accountMsg != null)
                {
                    if (setellementStatShow != null)
                    {
                        // The status falls back to tag 0 when the message has no stats or too few
                        // entries for seatIndex, for example seatIndex 3 with only 3 entries.
                        if (accountMsg.stats != null && seatIndex < accountMsg.stats.Length)
                        {
                            setellementStatShow.showTag(accountMsg.stats[seatIndex]);
                        }
                        else
                        {
                            setellementStatShow.showTag(0);
                        }
                    }
                    // The combinations are read from the shared PokerCominationData, not from
                    // accountMsg.
                    MsgPokerCombination[] seatPokerCombinations = PokerCominationData.instance.getSeatPokerCombinations(seatIndex);
                    if (seatPokerCombinations != null)
                    {
                        PokerType[] pokerTypes = null;
                        // Each combination is copied into a new PokerType with the same type and
                        // the same pokers array reference.
                        pokerTypes = new PokerType[seatPokerCombinations.Length];
                        for (int i = 0, num = seatPokerCombinations.Length; i < num; i++)
                        {
                            pokerTypes[i] = new PokerType();
                            pokerTypes[i].type = seatPokerCombinations[i].type;
                            pokerTypes[i].pokers = seatPokerCombinations[i].pokers;
                        }
                        pokerList.setPokerTypes(pokerTypes);
                    }
                    else
                    {
                        // A missing list, like a null message, clears the displayed combinations.
                        pokerList.setPokerTypes(null);
                    }
                }
                else
                {
                    pokerList.setPokerTypes(null);
                }
            }
        }
    }
}
