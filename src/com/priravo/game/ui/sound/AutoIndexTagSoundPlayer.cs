/*
 * Fills the inherited soundTags with soundTotal consecutive integers starting at soundStartIndex,
 * then lets TagSoundPlayer finish its setup.
 */
using com.priravo.game.poker.core;
using UnityEngine;

namespace com.priravo.game.ui.sound
{
    /// <summary>
    /// 自动根据索引播放声音
    /// 
    /// 注意spritelist运用的首个序列必须要和播放声音时的代表的索引要一致
    /// 
    /// 多组声音请继承此类，重载init方法
    /// 
    /// </summary>
    public class AutoIndexTagSoundPlayer : TagSoundPlayer
    {
        [SerializeField]
        private int soundTotal;
        [SerializeField]
        private int soundStartIndex;

        protected override void init()
        {
            // Example: soundStartIndex 5 and soundTotal 3 give tags 5, 6 and 7. A total of 0 gives
            // an empty array, and a negative total throws when the array is allocated.
            int i, j;
            i = 0;
            j = soundStartIndex;
            int n = soundTotal;
            int[] tags = new int[soundTotal];
            for (; i < n; i++)
            {
                tags[i] = j;
                j++;
            }
            // The tags must be in place before base.init, which runs next.
            soundTags = tags;
            base.init();
        }
    }
}
