/*
 * Sends a play of the given pokers to the server. When waitBackMode is false, it also updates
 * local data at once: the played pokers are taken out of the local seat's stored hand in
 * GamePokerData and out of that seat's pokers tagged with PokerCellStatMask.TAG in
 * TagPokersDataCenter. Without a connection it only shows an alert.
 */
using UnityEngine;
using com.priravo.game.poker.core;
using com.priravo.game.poker.message;
using System;

namespace com.priravo.game.poker
{
    public class PokerChuPaiControler
    {
        public static void chuPai(short[] pokers, bool waitBackMode)
        {
            if (GameSocket.instance.isConnected)
            {
                // The message is sent before the local updates, so an exception inside the try
                // below is logged, but the play has already gone out.
                GameSocket.instance.send(new MsgPokerChuPai(pokers, 0));
                if (!waitBackMode)
                {
                    try
                    {
                        int mySeatIndex = GameTable.instance.getMySeatIndex();
                        MsgPokerUpdatePokers laoUp = GamePokerData.getCurrent().getSeatPokers(mySeatIndex);
                        if (laoUp != null)
                        {
                            short[] orignPokers = laoUp.getPokers();
                            if (orignPokers != null)
                            {
                                // The stored hand is replaced only when the result of
                                // getSubPokers2 is null or has a different length than the
                                // original. A play that removes nothing leaves the data untouched.
                                short[] last = PokerUtils.getSubPokers2(orignPokers, pokers);
                                if (last == null || last.Length != orignPokers.Length)
                                {
                                    laoUp.setPokers(last);
                                    GamePokerData.getCurrent().setSeatPokers(laoUp);
                                }
                            }
                        }
                        short[] pNewCardArray = TagPokersDataCenter.instance.getSeatPokerByTag(mySeatIndex, PokerCellStatMask.TAG);
                        if (pNewCardArray != null && pNewCardArray.Length > 0)
                        {
                            // The tagged pokers use the same rule as the hand: they are rewritten
                            // only when the subtraction changes their count or yields null.
                            short[] last = PokerUtils.getSubPokers2(pNewCardArray, pokers);
                            if (last == null || last.Length != pNewCardArray.Length)
                            {
                                MsgPokerUpdatePokers msg = new MsgPokerUpdatePokers();
                                msg.setPokers(last);
                                msg.seatIndex = mySeatIndex;
                                msg.tag = PokerCellStatMask.TAG;
                                // A null result is stored with pokersTotal 0.
                                msg.pokersTotal = last == null ? 0 : last.Length;
                                TagPokersDataCenter.instance.setUpdatePokers(msg);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        GLog.error(e.ToString());
                    }
                }
            }
            else
            {
                Alert.alert("网络连接中断，出牌失败！");
            }
        }
    }
}
