/*
 * GunPlayer steps a gun image through four stages per cycle, using elapsed time and frameRate; it
 * plays the reload and fire sounds and raises onPlayComplet after loop cycles. GunSoundPlayer
 * starts an Animator clip and exposes sound methods, and its playFire also hits a target shared by
 * every instance.
 */
using UnityEngine;
using com.priravo.game.ui.sound;

namespace com.priravo.game.poker.thirtween.ui
{
	public class GunPlayer : MonoBehaviour
	{
		[SerializeField]
		private AudioClip fireSD;
		[SerializeField]
		private AudioClip reloadSD;
		[SerializeField]
		private int frameRate = 1;
		[SerializeField]
		private int loop = 1;
		
		[SerializeField]
		private UnityEngine.UI.Image frame;
		[SerializeField]
		private Sprite[] gun1sprites;
		[SerializeField]
		private Sprite[] gun2sprites;
		
		private int frameIndex;
		private bool playing;
		private float time;
		private int stat;
		
		private int direction;
		
		public delegate void OnPlayComplet();
        public event OnPlayComplet onPlayComplet;

        /// <summary>
        /// Acts only when the stage changes, so each sound plays once per cycle. direction indexes
        /// the sprite arrays, and only stage 3 uses the second sprite set.
        /// </summary>
        private void toStat(int st)
		{
			if(stat != st)
			{
				stat = st;
				if(stat == 1)
				{
					SoundPlayer.getInstance().playUISound(reloadSD);
					frame.sprite = gun1sprites[direction];
				}else if(stat == 2)
				{
					SoundPlayer.getInstance().playUISound(fireSD);
					frame.sprite = gun1sprites[direction];
				}else if(stat == 3)
				{
					frame.sprite = gun2sprites[direction];
				}else if(stat == 4)
				{
					frame.sprite = gun1sprites[direction];
				}
			}
		}
		
		public void clear()
		{
			playing = false;
			time = 0;
			stat = 0;
			frame.sprite = null;
		}
		
		public void play(int dir)
		{
			direction = dir;
			playing = true;
			time = 0;
			stat = 0;
		}
		
		void Update() 
		{
			if(playing)
			{
				time += Time.smoothDeltaTime;
				// Example: frameRate 4 with 0.6 s elapsed gives frameIndex 2, which is stage 3.
				// frameIndex / 4 counts finished cycles; loop -1 never finishes.
				frameIndex = (int)(time / (1 / (float)frameRate));
				if(loop == -1 || frameIndex/4 < loop)
				{
					int index = frameIndex % 4;
					toStat(index+1);
				}else{
					playing = false;
					dispatchPlayComplet();
				}
			}
		}
		
		private void dispatchPlayComplet()
		{
            if (onPlayComplet != null)
            {
                onPlayComplet();
            }
		}
	}
	
	/// <summary>
	/// 用做目标枪声的播放,添加到枪的动画播放完毕里面来触发
	/// </summary>
	public class GunSoundPlayer : MonoBehaviour
	{
	    [SerializeField]
	    private Animator anim;
		[SerializeField]
		private AudioClip fireSD;
		[SerializeField]
		private AudioClip reloadSD;
		
		private bool inited;
		
		/// <summary>
		/// Static, so setCurrentTarget affects every instance; playFire hits the target only when a
		/// fire clip is assigned.
		/// </summary>
		private static ComparePokerUI currentTarget;

		void Start ()
		{
			inited = true;
			play();
		}
		
		public void play()
		{
			// Ignores calls that come before Start has run; Start then plays once.
			if(!inited)
			{
				return;
			}
			
			if(anim != null)
			{
				this.gameObject.SetActive(true);
				anim.Play("gunAnimation1");
			}
		}
		
		public void playFire()
		{
			if(fireSD != null)
			{
				SoundPlayer.getInstance().playUISound(fireSD);
				if(currentTarget != null)
				{
					currentTarget.hit(1);
				}
			}
		}
		
		public void playReload()
		{
			if(reloadSD != null)
			{
				SoundPlayer.getInstance().playUISound(reloadSD);
			}
		}
		
		public static void setCurrentTarget(ComparePokerUI target)
		{
			currentTarget = target;
		}
	}
}
