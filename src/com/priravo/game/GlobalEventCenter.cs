/*
 * A single shared hub of game-wide events. Each dispatch method raises its event synchronously on
 * the caller's thread and does nothing when no handler is attached, because the null check avoids
 * invoking an empty event. Handlers stay referenced by this long-lived instance until removed,
 * which is why SoundPlayer unsubscribes in OnDestroy.
 */
using UnityEngine;

namespace com.priravo.game
{
    public class GlobalEventCenter
    {
        public static readonly GlobalEventCenter instance = new GlobalEventCenter();

        public delegate void GuideShow(Sprite sprite);
        /// <summary>
        /// Each handler receives the sprite to show.
        /// </summary>
        public event GuideShow GuideShowEventHandler;
        public void dispatchGuideEvent(Sprite sprite)
        {
            if (GuideShowEventHandler != null)
                GuideShowEventHandler(sprite);
        }

        public event OnEvent GameOverHandler;
        public void dispatchGameOverEvent()
        {
            if (GameOverHandler != null)
                GameOverHandler();
        }

        public event OnEvent LevelCompleteHandler;
        public void dispatchLevelCompleteEvent()
        {
            if (LevelCompleteHandler != null)
                LevelCompleteHandler();
        }

        public event OnEvent GameCompleteHandler;
        public void dispatchGameCompleteEvent()
        {
            if (GameCompleteHandler != null)
                GameCompleteHandler();
        }

        public event OnEvent LifeChangeHandler;
        public void dispatchLifeChange()
        {
            if (LifeChangeHandler != null)
                LifeChangeHandler();
        }

        /// <summary>
        /// Raised by every GameSetting sound setter, and so also by GameSoundControler through
        /// them; SoundPlayer re-reads all sound settings when it fires.
        /// </summary>
        public event OnEvent SoundSettingChnageHandler;
        public void dispatchSoundSettingChange()
        {
            if (SoundSettingChnageHandler != null)
                SoundSettingChnageHandler();
        }

        public event OnEvent GameDataChangeHandler;
        public void dispatchGameDataChange()
        {
            if (GameDataChangeHandler != null)
                GameDataChangeHandler();
        }

        public event OnEvent RestartGameHandler;
        public void dispatchRestartGame()
        { 
            if (RestartGameHandler != null)
                RestartGameHandler();
       }

        public event Buy BuyHandler;
        public delegate void Buy();
        public void dispatchBuyEvent()
        {
            if (BuyHandler != null) BuyHandler();
        }

        public event ADShow ADShowHandler;
        /// <summary>
        /// The int is passed through unchanged to every handler.
        /// </summary>
        public delegate void ADShow(int adStat);
        public void dispatchADShowEvent(int adStat)
        {
            if (ADShowHandler != null) ADShowHandler(adStat);
        }

        public event InfoShow InfoShowHandler;
        public delegate void InfoShow(string info);
        public void dispatchInfoShowEvent(string info)
        {
            if (InfoShowHandler!=null) InfoShowHandler(info);
        }

    }
}
