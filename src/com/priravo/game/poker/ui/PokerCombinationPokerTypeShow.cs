/*
 * Fills a poker type list with the combinations recorded for one seat in PokerCominationData. Each
 * combination message becomes a PokerType carrying its type and pokers, and a negative seat index
 * or a seat with no combinations clears the list.
 */
using UnityEngine;
using com.priravo.game.poker.message;
using com.priravo.game.poker.core;

namespace com.priravo.game.poker.ui
{
    public class PokerCombinationPokerTypeShow : MonoBehaviour
    {
        [SerializeField]
        private AbstractPokerTypeList pokerList;

        public void setSeatIndex(int seatIndex)
        {
            if (seatIndex < 0)
            {
                pokerList.setPokerTypes(null);
                return;
            }
            MsgPokerCombination[] msgs = PokerCominationData.instance.getSeatPokerCombinations(seatIndex);
            if (msgs != null)
            {
                PokerType[] types = null;
                types = new PokerType[msgs.Length];
                for (int i = 0, total = msgs.Length; i < total; i++)
                {
                    types[i] = new PokerType();
                    types[i].type = msgs[i].type;
                    // The message's pokers array is assigned by reference, so the PokerType and
                    // the message share the same array.
                    types[i].pokers = msgs[i].pokers;
                }
                pokerList.setPokerTypes(types);
            }
            else
            {
                pokerList.setPokerTypes(null);
            }
        }
    }
}
