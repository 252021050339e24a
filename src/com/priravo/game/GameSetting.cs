/*
 * Holds the sound settings as one shared object loaded from PlayerPrefs when it is created. Each
 * setter stores the new value, persists it (except the pause and lowered flags, which last only
 * for the session) and then raises GlobalEventCenter's sound-setting event, even when the value
 * did not change; SoundPlayer handles that event. The master soundOn switch gates the background
 * and UI switches in their getters.
 */
using UnityEngine;

namespace com.priravo.game
{
    public class GameSetting
    {
        public static readonly GameSetting instance = new GameSetting();

        public static readonly int adRate = 3;

        bool _bgSoundIsPause=false;
        bool _bgSoundIsMini=false;
        bool _soundOn = true;
        bool _uiSoundOn = true;
        bool _bgSoundOn = true;
        float _bgVolume = 0.5f;
        float _uiVolume = 1f;

        public GameSetting()
        {
            init();
        }

        public  void init()
        {
            // Stored inverted: 1 means off, so a missing key, read as 0, means on; the setters
            // write 0 for on to match.
            _bgSoundOn =  PlayerPrefs.GetInt("bgSoundOn") == 1 ? false : true;
            _uiSoundOn = PlayerPrefs.GetInt("uiSoundOn") == 1 ? false : true;
            _soundOn = PlayerPrefs.GetInt("soundOn") == 1 ? false : true;

            // Volumes keep their defaults of 0.5 and 1 until a value has been saved.
            if (PlayerPrefs.HasKey("bgVolume"))
                _bgVolume = PlayerPrefs.GetFloat("bgVolume");

            if (PlayerPrefs.HasKey("uiVolume"))
                _uiVolume = PlayerPrefs.GetFloat("uiVolume");
        }
        public bool soundOn
        {
            set { 
                _soundOn = value;

                PlayerPrefs.SetInt("soundOn", _soundOn ? 0 : 1);
                GlobalEventCenter.instance.dispatchSoundSettingChange();
            }
            get { return _soundOn; }
        }

        public bool uiSoundOn
        {
            set { 
                _uiSoundOn = value;
                PlayerPrefs.SetInt("uiSoundOn", _uiSoundOn ? 0 : 1);
                GlobalEventCenter.instance.dispatchSoundSettingChange();
            }
            // Reports false whenever the master switch is off, even if the UI switch itself is on;
            // only the UI switch is stored.
            get { return _soundOn && _uiSoundOn; }
        }

        public bool bgSoundOn
        {
            set {
                _bgSoundOn = value;

                PlayerPrefs.SetInt("bgSoundOn", _bgSoundOn ? 0 : 1);

                GlobalEventCenter.instance.dispatchSoundSettingChange();
            }
            get { return _soundOn && _bgSoundOn; }
        }

        public float bgVolume
        {
            set {
                _bgVolume = value;

                PlayerPrefs.SetFloat("bgVolume", _bgVolume);

                GlobalEventCenter.instance.dispatchSoundSettingChange();
            }

            get { return _bgVolume; }
        }

        public float uiVolume
        {
            set {
                _uiVolume = value;

                PlayerPrefs.SetFloat("uiVolume", _uiVolume);

                GlobalEventCenter.instance.dispatchSoundSettingChange();
            }

            get { return _uiVolume; }
        }

        public bool bgSoundIsPause
        {
            set {
                // Not written to PlayerPrefs, so it starts false again after a restart; the same
                // holds for bgSoundIsMini.
                _bgSoundIsPause = value;

                GlobalEventCenter.instance.dispatchSoundSettingChange();
            }
            get { return _bgSoundIsPause; }
        }

        public bool bgSoundIsMini
        {
            set {
                _bgSoundIsMini = value;

                GlobalEventCenter.instance.dispatchSoundSettingChange();
            }
            get { return _bgSoundIsMini; }
        }

    }
}
