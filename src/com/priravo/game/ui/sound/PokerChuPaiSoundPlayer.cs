/*
 * Builds sound tags for every card value and style (13×4 = 52 by default). It plays a card's sound
 * either on the current game's play-card event or through the static playPokerSound entry point.
 * The static event is shared by all instances: each adds itself in init and removes itself in
 * clear, so a static call plays on every initialized instance and does nothing when there is none.
 * Both paths end in playPoker, which looks up the seat's entry in the current table.
 */
using com.priravo.game.poker;
using UnityEngine;

namespace com.priravo.game.ui.sound
{
    using com.priravo.game.poker.core;
    using com.priravo.game.poker.message;
    using com.priravo.room.message;
    public class PokerChuPaiSoundPlayer : TagSoundPlayer
    {
        [SerializeField]
        private int pokerValueTotal = 13;

        [SerializeField]
        private int pokerStyleTotal = 4;
        private GamePokerData current;

        private static OnPokerSound onPokerSoundPlayEvent;

        /// <summary>
        /// Callable without a reference to any player; with no subscribers it returns silently.
        /// </summary>
        public static void playPokerSound(int seatIndex, short pokerCode)
        {
            if (onPokerSoundPlayEvent != null)
            {
                onPokerSoundPlayEvent.Invoke(seatIndex, pokerCode);
            }
        }

        protected override void init()
        {
            int i, j, k;
            i = k = 0;
            j = pokerValueTotal;
            int total = pokerStyleTotal;
            int pn = 0;
            int n = 0;
            int[] tags = new int[j * total];

            // Same layout as the mahjong player, but sized by the inspector fields. With 13 values
            // and 4 styles, index n holds value n % 13 + 1 of style n / 13; for example, n = 14 is
            // value 2 of style 1.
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

            current = GamePokerData.getCurrent();

            if (current != null)
            {
                current.onChuPai += onChuPai;
            }

            // Adds this instance to the static event shared by every instance of the class.
            onPokerSoundPlayEvent += onPokerSoundPlay;
        }

        protected override void clear()
        {
            base.clear();
            if (current != null)
            {
                current.onChuPai -= onChuPai;
            }

            // Without this removal, the static event would keep calling a cleared instance.
            onPokerSoundPlayEvent -= onPokerSoundPlay;
        }

        private void onPokerSoundPlay(int seatIndex, short pokerCode)
        {
            playPoker(seatIndex, pokerCode);
        }

        private void onChuPai(MsgPokerChuPai cpMsg)
        {
            short[] pokers = cpMsg.getPokers();
            if (pokers != null)
            {
                // Only the first card of the play chooses the sound.
                short poker = pokers[0];
                int seatIndex = cpMsg.seatIndex;

                playPoker(seatIndex, poker);
            }
        }

        private void playPoker(int seatIndex, short poker)
        {
            // The incoming code is normalized through value and style so that it matches the tags
            // built in init.
            int tag = Poker.getPokerCode(Poker.getPokerValue(poker), Poker.getPokerStyle(poker));
            MsgRoomInfo info = GameDataCenter.roomDataCenter.getData(GameDataCenter.getCurrentRoomID());
            int sex = 0;
            if (info is MsgTableInfo)
            {
                MsgTableInfo table = (MsgTableInfo)info;
                // A seat beyond seatArray, or room info that is not MsgTableInfo, leaves sex at 0.
                if (table.seatArray != null && table.seatArray.Length > seatIndex)
                {
                    sex = table.seatArray[seatIndex];
                }
            }
            playTagSound(tag, sex, seatIndex, 0);
        }
    }
}
