/*
 * Controls a PlaybackPlayer and survives scene loads; the playing flag in PlaybackDataCenter is
 * set on Start and cleared on OnDestroy. play(String) only sets the URL, which PlaybackKeeper
 * turns into a load, while close clears user data, calls backHome, reloads "hall", sends an empty
 * message with code 930 and clears the URL.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.playback
{
    /// <summary>
    /// 回放控制面板
    /// </summary>
    public class PlaybackPanel : MonoBehaviour
    {
        [SerializeField]
        private PlaybackPlayer			pbPlayer;
        [SerializeField]
        private Text						infoText;


        public string url = "http://localhost/record/test.grd";

        // Use this for initialization
        void Start()
        {
            DontDestroyOnLoad(gameObject);
			PlaybackDataCenter.getInstance().setPlaybackStat(true);

        }

        private void OnDestroy()
        {
            PlaybackDataCenter.getInstance().setPlaybackStat(false);
        }

        public void load(string url)
        {
            this.url = url;
            // The player loads directly; no URL change is published.
            pbPlayer.load(this.url);
        }

        public void loadAndPlay()
        {
            // A null or empty URL leaves the player untouched.
            if (PlaybackDataCenter.getInstance().getPlaybackUrl() != null)
            {
                if (!String.Empty.Equals(PlaybackDataCenter.getInstance().getPlaybackUrl()))
                    pbPlayer.load(PlaybackDataCenter.getInstance().getPlaybackUrl());
            }
        }


        public void play()
        {
            pbPlayer.play();
        }

        public void pause()
        {
            pbPlayer.pause();
        }

        public void close()
        {
            GameDataCenter.userDataCenter.clear();
            com.priravo.game.GameControler.instance.backHome();
            com.priravo.game.GameControler.instance.reload("hall");

            GameSocket.instance.send(new com.priravo.net.EmptyMessage(930));

            // Clearing the URL comes last; PlaybackKeeper reacts by destroying this panel.
            PlaybackDataCenter.getInstance().setPlaybackUrl(null);
        }

        /**
         * 播放回看
         * 
         */
        public void play(String url)
        {
            PlaybackDataCenter.getInstance().setPlaybackUrl(url);
        }
    }
}
