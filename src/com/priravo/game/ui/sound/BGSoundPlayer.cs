/*
 * Picks a background clip once in Start and hands it to the SoundPlayer singleton, or stops
 * background music when bgSoundOn is off.
 */
using UnityEngine;

namespace com.priravo.game.ui.sound
{
    using com.priravo.game.poker.core;
    using System;

    /// <summary>
    /// 背景音乐在播放，如果没有语言拿背景音乐来播放
    /// 
    /// 不是多人牌局游戏，可以用来当游戏背景音乐播放
    /// 
    /// </summary>
    public class BGSoundPlayer :MonoBehaviour
    {
        [SerializeField]
        private AudioClip[] bgSounds;
        [SerializeField]
        private bool bgSoundOn = true;

        void Start()
        {
            if (bgSoundOn)
            {
                if (bgSounds != null && bgSounds.Length > 0)
                {
                    AudioClip bgSound = null;
                    // Picks a random index from 0 to Length-1; a single clip is used as is. A null
                    // entry in the array leads to nothing being played.
                    if (bgSounds.Length > 1)
                    {
                        // A new System.Random is created each Start and is seeded from the clock.
                        var rand = new System.Random();
                        bgSound = bgSounds[rand.Next(bgSounds.Length)];
                    }
                    else
                    {
                        bgSound = bgSounds[0];
                    }

                    if (bgSound != null && SoundPlayer.getInstance() != null)
                    {
                        SoundPlayer.getInstance().playBGSound(bgSound);
                    }
                }
            }
            else
            {
                SoundPlayer.getInstance().stopBGSound();
            }
        }
    }
}
