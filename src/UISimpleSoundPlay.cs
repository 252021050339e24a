/*
 * Plays one of its configured clips through SoundPlayer; the no-argument form plays the first, and
 * an index not below the array length is ignored.
 */
using UnityEngine;

public class UISimpleSoundPlay:MonoBehaviour
{
	[SerializeField]
	AudioClip[] sounds;
	
	public void playUISound()
	{
		playUISound (0);
	}
	
	public void playUISound(int index)
	{
		if (sounds != null) {
			if (sounds.Length > index) {
				SoundPlayer.getInstance().playUISound(sounds[index]);
			}
		}
	}
}
