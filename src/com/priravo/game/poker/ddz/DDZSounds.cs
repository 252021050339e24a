/*
 * Plays sound effects for a card game by listening to events on GamePokerData.getCurrent() and
 * GameDdz.instance and picking an AudioClip from inspector-assigned fields. Start subscribes four
 * handlers and OnDestroy removes the same four, so both sources must exist for the whole life of
 * this component, and getCurrent() must return the same object both times. Played cards are mapped
 * from the message's pokerType code, bids from the fen value, and the game result from
 * getWinOrLose(). Every clip is played through SoundPlayer.getInstance().playUISound.
 */
using UnityEngine;
using com.priravo.game.poker.core;
using com.priravo.game.poker.message;

namespace com.priravo.game.poker.ddz
{
    public class DDZSounds : MonoBehaviour
    {
        [SerializeField]private AudioClip pass;
        /// <summary>
        /// Indexed by card value minus one in onChuPai, so the clips are ordered by that value.
        /// </summary>
        [SerializeField]private AudioClip[] pokers;
        [SerializeField]private AudioClip[] pokersDui;
        [SerializeField]private AudioClip shun;
        [SerializeField]private AudioClip shun2;
        [SerializeField]private AudioClip shun3;

        [SerializeField]private AudioClip poker3;
        [SerializeField]private AudioClip poker3d1;
        [SerializeField]private AudioClip poker3d2;
        [SerializeField]private AudioClip poker4d1;
        [SerializeField]private AudioClip poker4d2;
        [SerializeField]private AudioClip wangZha;

        [SerializeField]private AudioClip zhaDan;

        [SerializeField]private AudioClip ui_jiaBei;
        [SerializeField]private AudioClip ui_buJiaBei;

        /// <summary>
        /// Indexed directly by the bid value fen; out-of-range values play nothing.
        /// </summary>
        [SerializeField]private AudioClip[] ui_jiaoFen;

        [SerializeField]private AudioClip win;
        [SerializeField]private AudioClip lose;

        public DDZSounds()
        {
        }
        // Use this for initialization
        void Start()
        {
            GamePokerData.getCurrent().onChuPai += onChuPai;
            GameDdz.instance.onJiaBei += onJiaBei;
            GameDdz.instance.onJiaoFen += onJiaoFen;

            GamePokerData.getCurrent().onGameAccount += onGameAccount;
        }

        void OnDestroy()
        {
            GamePokerData.getCurrent().onChuPai -= onChuPai;
            GameDdz.instance.onJiaBei -= onJiaBei;
            GameDdz.instance.onJiaoFen -= onJiaoFen;
            GamePokerData.getCurrent().onGameAccount -= onGameAccount;
        }


        private void onGameAccount()
        {
            // A result of 2 plays win; any other value plays lose.
            if (GamePokerData.getCurrent().getWinOrLose() == 2)
            {
                SoundPlayer.getInstance().playUISound(win);
            }
            else
            {
                SoundPlayer.getInstance().playUISound(lose);
            }
        }

        private void onJiaoFen(int fen, int userID)
        {
            // Only events with a positive userID make a sound, and fen must be a valid index, e.g.
            // fen 3 needs at least four clips.
            if (userID > 0)
            {
                if (fen > -1 && fen < ui_jiaoFen.Length)
                {
                    SoundPlayer.getInstance().playUISound(ui_jiaoFen[fen]);
                }
            }
        }

        private void onJiaBei(int index)
        {
            // index is passed to getJiaBei; a negative result means no choice yet, 0 plays
            // ui_buJiaBei if assigned, 1 plays ui_jiaBei, and other values are silent.
            int pb = GameDdz.instance.getJiaBei(index);
            if (pb >= 0)
            {
                switch (pb)
                {
                    case 0:
                        if (ui_buJiaBei != null)
                        {
                            SoundPlayer.getInstance().playUISound(ui_buJiaBei);
                        }
                        break;
                    case 1:
                        SoundPlayer.getInstance().playUISound(ui_jiaBei);
                        break;

                }
            }
        }

        private void onChuPai(MsgPokerChuPai msg)
        {
            // Card sounds are skipped entirely while uiSoundOn is false.
            if (!GameSetting.instance.uiSoundOn)
            {
                return;
            }

            if (msg != null)
            {
                if (msg.pokerType < 0)
                {
                    return;
                }

                AudioClip sound = null;

                // pokerType is compared against fixed codes; each branch picks one clip, and a
                // code not listed leaves sound null so nothing plays.
                int pokerType = msg.pokerType;

                if (msg.pokerType == 0)
                {
                    sound = pass;
                }
                else if (pokerType == 1)
                {
                    short poker = msg.getPokers()[0];
                    // The first card's value picks the clip: a value of 5 reads pokers[4].
                    sound = pokers[Poker.getPokerValue(poker) - 1];
                }
                else if (pokerType == 2)
                {
                    short poker = msg.getPokers()[0];
                    // Same value-minus-one indexing as singles, but an out-of-range index leaves
                    // sound null.
                    int index = Poker.getPokerValue(poker) - 1;
                    if (index > -1 && index < pokersDui.Length)
                    {
                        sound = pokersDui[index];
                    }
                }
                else if (pokerType == 16383)
                {
                    sound = wangZha;
                }
                else if (pokerType == 4)
                {
                    sound = poker3;
                }
                else if (pokerType == 8)
                {
                    sound = poker3d1;
                }
                else if (pokerType == 16)
                {
                    sound = poker3d2;
                }
                else if (pokerType == 8191)
                {
                    sound = zhaDan;
                }
                else if (pokerType == 1024)
                {
                    sound = poker4d1;
                }
                else if (pokerType == 2048)
                {
                    sound = poker4d2;
                }
                else if (pokerType == 32)
                {
                    sound = shun;
                }
                else if (pokerType == 64)
                {
                    sound = shun2;
                }
                else if (pokerType == 128)
                {
                    // Codes 128, 256 and 512 all share the shun3 clip.
                    sound = shun3;
                }
                else if (pokerType == 256)
                {
                    sound = shun3;
                }
                else if (pokerType == 512)
                {
                    sound = shun3;
                }

                // Also skips clips never assigned in the inspector.
                if (sound != null)
                {
                    SoundPlayer.getInstance().playUISound(sound);
                }
            }
        }



    }
}
