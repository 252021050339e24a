/*
 * Builds a room-creation request from the form and sends it. The request holds an optional hashed
 * password, the round count and top score chosen by the first checked toggle in each group, and a
 * DDZRule array carrying the two doubling toggles. The room name and info text come from the
 * current user's name and language config strings.
 */
using UnityEngine;
using com.priravo.room.message;
using com.priravo.game;
using com.priravo.gate.message;
using com.priravo.utils;
using com.priravo.game.poker.ddz;

namespace com.priravo.gate.room.ui
{
    public class RoomCreateUI : MonoBehaviour{

        [SerializeField]
        UnityEngine.UI.InputField passwordTI = null;
        [SerializeField]
        UnityEngine.UI.Toggle[] roundTotalTGs = null;
        [SerializeField]
        UnityEngine.UI.Toggle[] maxScoreTGs = null;

        /// <summary>
        /// Parallel to roundTotalTGs: the value at the checked toggle's index is used, so both
        /// arrays must share order and cover every toggle index. maxScores pairs with maxScoreTGs
        /// the same way.
        /// </summary>
        [SerializeField]
        int[] roundTotals = null;
        [SerializeField]
        int[] maxScores = null;

        [SerializeField]
        UnityEngine.UI.Toggle jiaBeiTG = null;
        [SerializeField]
        UnityEngine.UI.Toggle fanJiaBeiTG = null;
		[SerializeField]
		UnityEngine.UI.Toggle menJiaBeiTG = null;

        // Use this for initialization
        void Start()
        {

        }

        public void createRoom()
        {
            string pass = passwordTI.text.Trim();
            // An empty password stays empty instead of becoming the hash of empty text.
            if (pass != string.Empty)
            {
                pass = MD5Utils.PHP_MD5(pass);
            }
            int idx = 0;
            int total = roundTotalTGs.Length;
            // Stays 0 if no toggle is on, and the first checked toggle wins. Example: toggles
            // [off, on, on] with roundTotals [8, 16, 24] give 16.
            int roundTotal = 0;
            for (; idx < total; idx++)
            {
                if (roundTotalTGs[idx].isOn)
                {
                    roundTotal = roundTotals[idx];
                    break;
                }
            }


            int maxScore = 0;
            idx = 0;
            total = maxScoreTGs.Length;
            for (; idx < total; idx++)
            {
                if (maxScoreTGs[idx].isOn)
                {
                    maxScore = maxScores[idx];
                    break;
                }
            }

            // The pay type is fixed at 10 for every room created here.
            int payType = 10;
            int[] rule = new DDZRule(payType, 0, maxScore, false, jiaBeiTG.isOn, fanJiaBeiTG.isOn).toArray();
            MsgUserInfo me = GameDataCenter.getMyUser();
            string roomName = me.name + GlobalLgConfig.P_ROOM_NAME_LAST;
            // Example: 8 rounds and top score 100 give "8" + P_ROUND + " " + "100" + P_TOPSCORE.
            string info = roundTotal + GlobalLgConfig.P_ROUND + " " + maxScore + GlobalLgConfig.P_TOPSCORE;

            MsgRoomCreate msg = new MsgRoomCreate(0, roomName, info, pass, roundTotal, rule, true);
            GameSocket.instance.send(msg);
        }



    }

}
