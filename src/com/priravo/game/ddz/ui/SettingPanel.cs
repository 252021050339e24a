/*
 * Settings panel that binds two on/off buttons to GameSetting sound flags and offers close, logout
 * and quit actions. Start subscribes to both buttons, and OnEnable reloads their states from
 * GameSetting each time the panel is shown.
 */
using com.priravo.uicomp;
using UnityEngine;
namespace com.priravo.game.ddz.ui
{
    public class SettingPanel:MonoBehaviour
    {
        [SerializeField]
        private OnOffButton bgMusic;
        [SerializeField]
        private OnOffButton bgSound;
        void Start()
        {
            bgMusic.onStatChange += onBtnStatChange;
            bgSound.onStatChange += onBtnStatChange;
            updateShow();
        }
        void OnDestroy()
        {
            bgMusic.onStatChange -= onBtnStatChange;
            bgSound.onStatChange -= onBtnStatChange;
        }
        void OnEnable()
        {
            updateShow();
        }
        private void updateShow()
        {
            // The bgMusic button shows bgSoundOn, and the bgSound button shows uiSoundOn.
            bgMusic.on = GameSetting.instance.bgSoundOn;
            bgSound.on = GameSetting.instance.uiSoundOn;
        }
        void onBtnStatChange(OnOffButton btn, bool stat)
        {
            // Any button other than bgMusic is treated as bgSound.
            if (btn == bgMusic)
            {
                GameSetting.instance.bgSoundOn = stat;
            }
            else
            {
                GameSetting.instance.uiSoundOn = stat;
            }
            // Switching either sound on also sets the master soundOn flag; switching one off
            // leaves that flag unchanged.
            if (stat)
            {
                GameSetting.instance.soundOn = true;
            }
        }
        public void close()
        {
            // Toggles rather than hides, so calling it while the panel is hidden shows it.
            gameObject.SetActive(!gameObject.activeSelf);
        }
        public void logout()
        {
            GameControler.instance.logout();
        }
        public void closeGame()
        {
            Application.Quit();
        }
    }
}
