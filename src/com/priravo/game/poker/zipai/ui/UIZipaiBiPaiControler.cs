/*
 * Sends the combination picked in a PokerTypeSelectionList straight to the server as a
 * MsgPokerCombination, with no confirmation and no further levels.
 */
using com.priravo.game.poker.core;
using com.priravo.game.poker.message;
using com.priravo.net;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker.zipai.ui
{
    public class UIZipaiBiPaiControler : MonoBehaviour
    {
        [SerializeField]
        private PokerTypeSelectionList pokerTypeList;

        private void Start()
        {
            // Falls back to a PokerTypeSelectionList on the same object; if neither exists, no
            // selection is ever handled.
            if (pokerTypeList == null)
            {
                pokerTypeList = GetComponent<PokerTypeSelectionList>();
            }
            if (pokerTypeList != null)
            {
                pokerTypeList.onSelect += onSelect;
            }
        }

        private void OnDestroy()
        {
            if (pokerTypeList != null)
            {
                pokerTypeList.onSelect -= onSelect;
            }
        }

        private void onSelect()
        {
            PokerType selectPokerType = pokerTypeList.getSelectPokerType();
            if (selectPokerType != null)
            {
                // Sends the pick's cards and type with 524288 as the third argument; a selection
                // that resolves to null is ignored.
                GameSocket.instance.send(new MsgPokerCombination(selectPokerType.pokers, selectPokerType.type, 524288));
            }
        }
    }
}
