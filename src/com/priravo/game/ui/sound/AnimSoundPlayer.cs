/*
 * Plays one inspector-assigned clip through the shared SoundPlayer's UI sound channel whenever
 * playUI is called.
 */
using UnityEngine;

namespace com.priravo.game.ui.sound
{
    public class AnimSoundPlayer :MonoBehaviour
    {
        [SerializeField]
        private AudioClip sound;

        public void playUI()
        {
            SoundPlayer.getInstance().playUISound(sound);
        }
    }
}
