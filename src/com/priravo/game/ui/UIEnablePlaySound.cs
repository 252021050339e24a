/*
 * Each time the object is enabled, plays one clip picked at random from sounds; picking a null
 * entry plays nothing.
 */
using UnityEngine;
using System;

namespace com.priravo.game.ui
{
	public class UIEnablePlaySound : MonoBehaviour
    {
		[SerializeField]
		private AudioClip[] sounds;

		void OnEnable ()
		{
			if(sounds != null && sounds.Length > 0){
				System.Random rand = new System.Random();
				AudioClip sound = sounds[rand.Next(sounds.Length)];
				if(sound != null){
                    SoundPlayer.getInstance().playUISound(sound) ;
				}
			}
		}
	}
}
