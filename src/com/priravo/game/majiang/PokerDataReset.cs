/*
 * Resets shared game state when this component is torn down. Start looks up the current
 * GamePokerData and subscribes to its onNewGame event. OnDestroy unsubscribes and resets that
 * object, then resets or clears a fixed series of poker, majiang, vote, score and chip data
 * singletons, and finally LeanLoader's whole cache.
 */
using UnityEngine;
using System;

namespace com.priravo.game.majiang
{
    public class PokerDataReset : MonoBehaviour
    {
        private global::com.priravo.game.poker.GamePokerData current;

        private void Start()
        {
            // getCurrent may return null. In that case no subscription is made, and OnDestroy
            // skips the unsubscribe and reset of current but still runs the singleton resets.
            current = global::com.priravo.game.poker.GamePokerData.getCurrent();
            if (current != null)
            {
                current.onNewGame += onNewGame;
            }
        }

        public void onNewGame()
        {
            
        }

        private void OnDestroy()
        {
            // All resets share one try block, so an exception from any step is logged and every
            // step after it is skipped.
            try
            {
                if (current != null)
                {
                    // The handler is detached before the reset so the data object no longer calls
                    // into this destroyed component.
                    current.onNewGame -= onNewGame;
                    current.reset();
                }

                global::com.priravo.game.poker.SeziDataCenter.instance.reset();
                global::com.priravo.game.poker.PokerCominationData.instance.reset();
                global::com.priravo.game.poker.PokerCominationData.uiNoteInstance.reset();
                global::com.priravo.game.poker.TagPokersDataCenter.instance.reset();
                global::com.priravo.game.poker.PokerGameControler.reset();
                global::com.priravo.game.poker.PokerAppandBetDataCenter.instance.reset();
                global::com.priravo.game.poker.MajiangQueMenDataCenter.instance.clear();
                global::com.priravo.game.poker.MajiangSwitchPokerDataCenter.instance.clear();
                global::com.priravo.vote.VoteCenter.reset();
                global::com.priravo.game.poker.PokerStatDataCenter.reset();
                GameFlyScoreDataCenter.instance.clear();
                GameChipsShowDataCenter.instance.clear();
                LeanLoader.deleteCacheAll();
            }
            catch(Exception e)
            {
                GLog.error(e);
            }
        }
    }
}
