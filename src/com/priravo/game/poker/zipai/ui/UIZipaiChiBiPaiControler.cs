/*
 * Opens the UIChiBiSelector with the local player's hand and the current cards to act on, then
 * submits the chain the player picks. init caches GamePokerData.getCurrent() during Start, and chi
 * relies on that cache, so chi must not run before Start. On a finished chain the selector is
 * closed and all of the chain's cards are flattened into one MsgPokerCombination. That message is
 * sent only when the seat status has bit 0x20000000 set, and when bit 0x4000 is also set the
 * player must first confirm an alert.
 */
using com.priravo.game.poker.core;
using com.priravo.game.poker.message;
using com.priravo.net;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker.zipai.ui
{
    public class UIZipaiChiBiPaiControler : MonoBehaviour
    {
        [SerializeField]
        private UIChiBiSelector chiBiSelector;

        private GamePokerData current;

        private void Start()
        {
            chiBiSelector.onSelectEvent += onSelect;
            init();
        }

        private void OnDestroy()
        {
            chiBiSelector.onSelectEvent -= onSelect;
        }

        protected virtual void init()
        {
            current = GamePokerData.getCurrent();
        }

        private void onSelect(PokerType[] pokerTypes)
        {
            if (pokerTypes != null)
            {
                GLog.log("吃牌比牌提交 ！");
                short[] pokersByPokerTypes = PokerTypeUtils.getPokersByPokerTypes(pokerTypes);
                PokerTest.printPokers(pokersByPokerTypes);
                chiBiSelector.close();
                int mySeatIndex = GameTable.instance.getMySeatIndex();
                int seatPlayerStat = GamePokerData.getCurrent().getSeatPlayerStat(mySeatIndex);
                // Example: status 0x20004000 passes both tests and asks for confirmation,
                // 0x20000000 sends at once, and 0x00004000 only logs, so nothing is sent.
                if ((seatPlayerStat & 0x20000000) == 536870912)
                {
                    if ((seatPlayerStat & 0x4000) == 16384)
                    {
                        Alert.alert(GlobalLgConfig.ALERT_ZIPAI_PASS_HU, delegate (int ynCode)
                        {
                            // Only an explicit YES sends the message; any other answer drops the
                            // selection, and the selector is already closed by then.
                            if (ynCode == Alert.YES)
                            {
                                GameSocket.instance.send(new MsgPokerCombination(pokersByPokerTypes, 0, 1024));
                            }
                        });
                    }
                    else
                    {
                        GameSocket.instance.send(new MsgPokerCombination(pokersByPokerTypes, 0, 1024));
                    }
                }
                else
                {
                    GLog.log("等待其它玩家操作完！");
                }
            }
        }

        public void chi()
        {
            int mySeatIndex = GameTable.instance.getMySeatIndex();
            int seatPlayerStat = GamePokerData.getCurrent().getSeatPlayerStat(mySeatIndex);
            short[] currentCheckDoPokers = current.getCurrentCheckDoPokers();
            short[] seatPokersArray = current.getSeatPokersArray(mySeatIndex);
            // Going through the public setPokers applies removeTi and removeKan to the hand before
            // the combinations are listed.
            chiBiSelector.setPokers(seatPokersArray, currentCheckDoPokers, ZipaiSort.ZipaiSorter);
        }
    }
}
