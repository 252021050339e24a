/*
 * Lets several callers each hold the background music paused or lowered, identified by a key. A
 * request adds its key to a set and the matching release removes it; the GameSetting flag stays on
 * while any key remains and goes off only when the last one is removed. Setting that flag notifies
 * SoundPlayer through the sound-setting event.
 */
using UnityEngine;
using System.Collections.Generic;

namespace com.priravo.game
{
    public class GameSoundControler
    {
        public static GameSoundControler instance = new GameSoundControler();

        Dictionary<object, bool> pauseKeyDic = new Dictionary<object, bool>();
        Dictionary<object, bool> miniKeyDic = new Dictionary<object, bool>();

        /// <summary>
        /// 暂停bgsound播放
        /// </summary>
        public bool pauseBGSound(object key)
        {
            // A key already held is ignored, so pausing twice with one key needs only one unpause;
            // the method returns false in every case.
            if (!pauseKeyDic.ContainsKey(key))
            {
                pauseKeyDic.Add(key, true);
                checkSetPause();
            }

            return false;
        }

        /// <summary>
        /// 取消暂停bgsound播放
        /// </summary>
        /// <returns>bool: 移除了该key返回true, 否则false</returns>
        public bool unpauseBGSound(object key)
        {
            // Example: keys A and B held; removing A leaves one key, so the music stays paused,
            // and removing B clears the flag. Unknown keys change nothing. Keys compare by Equals
            // and GetHashCode, and a null key makes the Dictionary throw.
            if (pauseKeyDic.Remove(key))
            {
                checkSetPause();
                return true;
            }
            return false;
        }

        void checkSetPause()
        {
            // Writes the flag on every call, which raises the sound-setting event even when the
            // state is unchanged; checkSetMini does the same.
            if (pauseKeyDic.Count > 0)
            {
                GameSetting.instance.bgSoundIsPause = true;
            }
            else
            {
                GameSetting.instance.bgSoundIsPause = false;
            }
        }

        /// <summary>
        /// 设置背景声音为注音状态
        /// </summary>
        public bool miniBGSound(object key)
        {
            if (!miniKeyDic.ContainsKey(key))
            {
                miniKeyDic.Add(key, true);
                checkSetMini();
            }

            return false;
        }

        /// <summary>
        /// 设置背景声音为正常状态
        /// </summary>
        /// <returns>bool: 移除了该key返回true, 否则false</returns>
        public bool unminiBGSound(object key)
        {
            if (miniKeyDic.Remove(key))
            {
                checkSetMini();
                return true;
            }

            return false;
        }

        void checkSetMini()
        {
            if (miniKeyDic.Count > 0)
            {
                GameSetting.instance.bgSoundIsMini = true;
            }
            else
            {
                GameSetting.instance.bgSoundIsMini = false;
            }
        }
    }
}
