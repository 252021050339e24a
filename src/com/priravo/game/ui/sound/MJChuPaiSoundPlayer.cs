/*
 * Registers sound tags for values 1 to 9 in each of four card styles, and plays the matching sound
 * when the current game's play-card event fires. The seat entry from the current room's table info
 * is passed to playTagSound together with the card tag and the seat index.
 */
using com.priravo.game.poker;
using UnityEngine;

namespace com.priravo.game.ui.sound
{
    using com.priravo.game.poker.core;
    using com.priravo.game.poker.message;
    using com.priravo.room.message;
    public class MJChuPaiSoundPlayer : TagSoundPlayer
    {

        private GamePokerData current;

        protected override void init()
        {
            int i, j, k;
            i = k = 0;
            j = 9;//第一张不想要了
            int total = 4;
            int pn = 0; 
            int n = 0;
            int[] tags = new int[j * total];

            // The increment before use makes the values run from 1 to 9. tags[0..8] hold style 0,
            // tags[9..17] style 1, and so on, 36 in all; for example, n = 10 is value 2 of style
            // 1.
            for (; k < total; k++)
            {
                i = 0;
                while (i < j)
                {
                    i++;
                    tags[n] = Poker.getPokerCode(i, k);
                    n++;
                }
            }
            soundTags = tags;

            base.init();

            // Subscribes only if a current game exists when init runs; a game created later is not
            // listened to.
            current = GamePokerData.getCurrent();

            if (current != null)
            {
                current.onChuPai += onChuPai;
            }
        }

        /// <summary>
        /// clear undoes init's subscription, so the handler does not outlive the component.
        /// </summary>
        protected override void clear()
        {
            base.clear();
            if (current != null)
            {
                current.onChuPai -= onChuPai;
            }
        }

        private void onChuPai(MsgPokerChuPai cpMsg)
        {
            short[] pokers = cpMsg.getPokers();
            if (pokers != null)
            {
                // Only the first card of the play selects the sound; a null card list plays
                // nothing.
                short poker = pokers[0];
                int seatIndex = cpMsg.seatIndex;
                // Rebuilt from value and style, so the tag has the same form as the ones stored in
                // soundTags.
                int tag = Poker.getPokerCode(Poker.getPokerValue(poker), Poker.getPokerStyle(poker));
                MsgRoomInfo info = GameDataCenter.roomDataCenter.getData(GameDataCenter.getCurrentRoomID());
                int sex = 0;
                if (info is MsgTableInfo)
                {
                    MsgTableInfo table = (MsgTableInfo)info;
                    // A seat beyond seatArray, or room info that is not MsgTableInfo, leaves sex
                    // at 0.
                    if (table.seatArray != null && table.seatArray.Length > seatIndex)
                    {
                        sex = table.seatArray[seatIndex];
                    }
                }
                playTagSound(tag, sex, seatIndex, 0);
            }
        }
    }
}
