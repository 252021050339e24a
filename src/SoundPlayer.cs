/*
 * Plays the game's background music and UI sound effects, following the shared sound settings. The
 * first instance to start keeps itself across scene loads and becomes the one getInstance returns;
 * later copies destroy their own game object. It handles GlobalEventCenter's sound-setting event
 * by comparing GameSetting with its own cached flags, and plays, stops, pauses or re-volumes the
 * background source only where they differ. Background volume changes fade in Update, except in
 * the lowered (mini) state, where they take effect at once.
 */
using UnityEngine;
using com.priravo.game;

public class SoundPlayer : MonoBehaviour {
    /// <summary>
    /// Null until the first Start runs, so getInstance returns null before that.
    /// </summary>
    static SoundPlayer _instance;
    AudioSource audioSource;
    [SerializeField]
    AudioSource uiAudioPlayer;
    [SerializeField]
    AudioSource pitckAudioPlayer;
    [SerializeField]
    float vol;

    bool bgSoundIsPause;
    bool bgSoundIsMini;

    float targetVol = 1;
    [SerializeField]
    float miniVol = 0.01f;

    bool bgSoundOn = true;

    public SoundPlayer()
    { 
    }

    public static SoundPlayer getInstance()
    {
        return _instance;
    }

	void Start () {
        if (_instance == null)
        {
            DontDestroyOnLoad(gameObject);
            _instance = this;

            // bgSoundIsMini is still false here, so this only sets targetVol, and Update then
            // fades the volume from vol toward it.
            setVol(GameSetting.instance.bgVolume);

            audioSource = GetComponent<AudioSource>();
            audioSource.volume = vol;

            bgSoundOn = GameSetting.instance.bgSoundOn;
        }
        else
        {
            Destroy(gameObject);
        }

        // Removed again in OnDestroy, so the long-lived event center keeps no reference to a
        // destroyed player.
        GlobalEventCenter.instance.SoundSettingChnageHandler += soundSettingChangeHandler;
	}

    void Update()
    {
        if (vol != targetVol)
        {
            // Eases by 2% of the remaining gap per frame, so the fade speed depends on frame rate:
            // from 0 toward 1 the first frames give 0.02, then about 0.0396. Within 0.01 it snaps
            // to the target so the comparison can end.
            if (Mathf.Abs(targetVol - vol) > 0.01)
            {
                vol = Mathf.Lerp(vol, targetVol, 0.02f);
                audioSource.volume = vol;
            }
            else
            {
                vol = targetVol;
                audioSource.volume = vol;
            }
        }
    }

    void OnDestroy()
    {
        GlobalEventCenter.instance.SoundSettingChnageHandler -= soundSettingChangeHandler;
    }

    void soundSettingChangeHandler()
    {
        // Each block acts only when the setting differs from the cached copy, so events raised for
        // other settings do not restart or re-pause the music.
        if (bgSoundOn != GameSetting.instance.bgSoundOn)
        {
            if (GameSetting.instance.bgSoundOn)
                playBGSound();
            else
                stopBGSound();

            bgSoundOn = GameSetting.instance.bgSoundOn;
        }

        if (bgSoundIsPause != GameSetting.instance.bgSoundIsPause)
        {
            if (GameSetting.instance.bgSoundIsPause)
                pauseBGSound();
            else
                unpauseBGSound();

            bgSoundIsPause = GameSetting.instance.bgSoundIsPause;
        }

        if (bgSoundIsMini != GameSetting.instance.bgSoundIsMini)
        {
            // Updated before setVol below, so the volume is computed for the new lowered state.
            bgSoundIsMini = GameSetting.instance.bgSoundIsMini;
        }

        setVol(GameSetting.instance.bgVolume);
    }
	
	public void pauseBGSound() {
        audioSource.Pause();
	}
	
	public void unpauseBGSound() {
		audioSource.UnPause();
	}
	
	public void stopBGSound() {
		audioSource.Stop();
	}

	public void playBGSound() {
        // Skips when already playing, so a repeated call does not restart the track, and while
        // paused, where unpauseBGSound resumes it instead.
        if (GameSetting.instance.bgSoundOn && !audioSource.isPlaying
            && !bgSoundIsPause)
            audioSource.Play();
	}
	
	public void playBGSound(AudioClip clip) {
        // Assigns only a different clip; passing the current clip leaves the source untouched.
        if (audioSource != null && audioSource.clip != clip)
            audioSource.clip = clip;

        playBGSound();
	}

    public void setVol(float v)
    {
        // The lowered state sets the volume at once with no fade, e.g. 0.5 × 0.01 = 0.005;
        // otherwise only the target changes and Update fades to it.
        if (bgSoundIsMini)
            audioSource.volume = vol = targetVol = v * miniVol;
        else
            targetVol = v;
	}

    public void playSound(AudioClip sound, Vector3 pos)
    {
        if (GameSetting.instance.uiSoundOn)
            AudioSource.PlayClipAtPoint(sound, pos);
    }

    public void playUISound(AudioClip sound)
    {
        if (GameSetting.instance.uiSoundOn)
        {
            // Reset so UI sounds here play at normal pitch; pitched sounds go through the separate
            // pitckAudioPlayer and do not change this source.
            uiAudioPlayer.pitch = 1f;
            uiAudioPlayer.volume = bgSoundIsMini ? 
                miniVol * GameSetting.instance.uiVolume : GameSetting.instance.uiVolume;
            uiAudioPlayer.PlayOneShot(sound);
        }
    }

    public void playUISound(AudioClip sound, float pitch)
    {
        if (GameSetting.instance.uiSoundOn)
        {
            pitckAudioPlayer.pitch = pitch;
            pitckAudioPlayer.PlayOneShot(sound);
        }
    }
}
