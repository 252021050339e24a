/*
 * Settings panel with two on/off buttons bound to GameSetting's background and UI sound flags,
 * plus buttons that toggle the panel's visibility and log out. The buttons are re-synced from
 * GameSetting on Start and on each enable.
 */
using UnityEngine;
using UnityEngine.UI;

using com.priravo.net;
using com.priravo.uicomp;
using com.priravo.gate.message;
using com.priravo.game;
using com.priravo.admin.ui;

namespace com.priravo.game.ddz.ui
{
    public class AdminSettingPanel : MonoBehaviour
    {

        [SerializeField]
        OnOffButton bgMusic;
        [SerializeField]
        OnOffButton bgSound;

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

        protected void OnEnable()
        {
            updateShow();
        }

        void updateShow()
        {
            bgMusic.on = GameSetting.instance.bgSoundOn;
            bgSound.on = GameSetting.instance.uiSoundOn;
        }

        //cb
        void onBtnStatChange(OnOffButton btn, bool stat)
        {
            if (btn == bgMusic)
            {
                GameSetting.instance.bgSoundOn = stat;
            }
            else
            {
                GameSetting.instance.uiSoundOn = stat;
            }
            // Switching either sound on also sets soundOn to true. Switching one off leaves
            // soundOn as it was.
            if (stat)
            {
                GameSetting.instance.soundOn = true;
            }
        }

        public void close()
        {
            gameObject.SetActive(!gameObject.activeSelf);
        }

        public void logout()
        {
            // The stored token is cleared first, then the socket is closed, then the game returns
            // to the login screen.
            LocalGameData.instance.token = null;
            GameSocket.instance.close();
            GameControler.instance.backLogin();
        }
    }
}
