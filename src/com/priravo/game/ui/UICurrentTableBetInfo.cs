/*
 * Keeps the inherited bet info bound to the current room: Start and every bet data change, for any
 * ID, call setRoomID with the current room ID, and OnDestroy removes the handler.
 */
using UnityEngine;
using com.priravo.game.poker.message;
using com.priravo.utils;
using com.priravo.game.poker;

namespace com.priravo.game.ui
{
    public class UICurrentTableBetInfo : UITableBetInfo
    {

        // Use this for initialization
        void Start()
        {

            PokerBetDataCenter.instance.onDataChange += onBetInfoChange;

            updateShow();
        }
        void OnDestroy()
        {
            PokerBetDataCenter.instance.onDataChange -= onBetInfoChange;
        }

        private void onBetInfoChange(int id)
        {
            updateShow();
        }

        private void updateShow()
        {
            setRoomID(GameDataCenter.getCurrentRoomID());
        }
    }
}
