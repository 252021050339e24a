/*
 * Bet-panel buttons for the local seat. seePoker and openPoker send a MsgPokerBet with a fixed
 * status value over GameSocket. tishi shows the type of the local seat's first hint and, for types
 * above 10, selects that hint's first three cards in pokerList.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using com.priravo.game.poker.core;
using com.priravo.game.poker.message;

namespace com.priravo.game.poker.ui
{
    /// <summary>
    /// 大小按钮
    /// </summary>
    public class UINiuniuBetButton : MonoBehaviour
    {
        [SerializeField]
        private UIDisplayTagSwitch typeShow;
        [SerializeField]
        private AbstractPokerList pokerList;

        void Start()
        {
        }

        void OnDestroy()
        {
        }

        /// <summary>
        /// 发送下注选择
        /// </summary>
        /// <param name="betStat"></param>
        void sendBetStat(int betStat)
        {

            // The first constructor argument is always 0 here; only the status value differs
            // between the callers.
            MsgPokerBet msg = new MsgPokerBet(0, betStat);
            GameSocket.instance.send(msg);
        }
        /// <summary>
        /// 看牌
        /// </summary>
        public void seePoker()
        {
            sendBetStat(64);
        }
        /// <summary>
        /// 开牌
        /// </summary>
        public void openPoker()
        {
            sendBetStat(32);
        }
        /// <summary>
        /// 显示提示
        /// </summary>
        public void tishi()
        {

            if (pokerList != null)
            {
                // Hints come from PokerCominationData.uiNoteInstance for the local seat, and only
                // the first one is used.
                PokerType[] tips = PokerCominationData.uiNoteInstance.getSeatPokerTypes(GameTable.instance.getMySeatIndex(), 32);
                if (tips != null && tips.Length > 0)
                {
                    PokerType tip = tips[0];
                    if (typeShow != null)
                    {
                        typeShow.showTag(tip.type);
                    }

                    if (tip != null && tip.type > 10)
                    {
                        short[] pokers = new short[3];
                        // Copies exactly three codes, so tip.pokers needs at least three entries;
                        // ConstrainedCopy throws and copies nothing when the array is shorter.
                        Array.ConstrainedCopy(tip.pokers, 0, pokers, 0, pokers.Length);
                        pokerList.setSelectedPokers(pokers);
                    }
                }
            }
        }
    }
}
