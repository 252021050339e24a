/*
 * Shows all of a seat's recorded combinations as one merged poker list. Each combination's pokers
 * are joined with PokerUtils.mergePokers, starting from null. A negative seat index or a seat with
 * no combinations clears the list.
 */
using UnityEngine;
using com.priravo.game.poker.message;
using com.priravo.game.poker.core;

namespace com.priravo.game.poker.ui
{
    public class PokerCombinationShow : MonoBehaviour
    {
        [SerializeField]
        private AbstractPokerList pokerList;

        public void setSeatIndex(int seatIndex)
        {
            if (seatIndex < 0)
            {
                pokerList.setPokers(null);
                return;
            }
            MsgPokerCombination[] msgs = PokerCominationData.instance.getSeatPokerCombinations(seatIndex);
            if (msgs != null)
            {
                short[] pokers = null;
                for (int i = 0, total = msgs.Length; i < total; i++)
                {
                    pokers = PokerUtils.mergePokers(pokers, getPokers(msgs[i]));
                }
                pokerList.setPokers(pokers);
            }
            else
            {
                pokerList.setPokers(null);
            }
        }

        /// <summary>
        /// For a combination without poker codes, returns an array of pokerTotal zeros in place of
        /// the codes. A null message yields null.
        /// </summary>
        private short[] getPokers(MsgPokerCombination msg)
        {
            if (msg != null)
            {
                if (msg.pokers == null)
                {
                    return new short[msg.pokerTotal];
                }
                else
                {
                    return msg.pokers;
                }
            }
            return null;
        }
    }
}
