/*
 * Plays a sound clip chosen by a numeric tag. init maps each tag in soundTags to the indexes where
 * it appears, so several clips can share a tag. playTagSound picks one of those indexes, randomly
 * or from a given number, and plays that clip through SoundPlayer. The clip comes from the girl
 * array, or from the boy array when hasSexMode is set and the user is male.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using com.priravo.net;
using com.priravo.gate.message;

using com.priravo.game.message;

namespace com.priravo.game.ui.sound
{
	public class TagSoundPlayer:MonoBehaviour
	{
		/*0.相同tag 让第一次进来的玩家
		    声音不要都选用一个声音(解决方案， 随机一个播放)
		 */
		[SerializeField]
		private  AudioClip[] uiGirlSounds;
		[SerializeField]
		private  AudioClip[] uiBoySounds;
		[SerializeField]
		protected int[] soundTags;
		[SerializeField]
		private bool hasSexMode = false;
		Dictionary<int,int[]> tagToArrayIndex = new Dictionary<int, int[]>();
		void Start ()
		{
			init ();
		}
		void OnDestroy ()
		{
			clear ();
		}
		protected virtual void init ()
		{	
			for (int i = 0, _i= soundTags.Length; i < _i; i++) {
				int tag = soundTags [i];
				// Grows the tag's index list by one per repeat: soundTags {3, 5, 3} maps 3 to {0,
				// 2} and 5 to {1}.
				if (tagToArrayIndex.ContainsKey (tag)) {
					int[] bkArr = tagToArrayIndex [tag];
					int[] newArr = new int[bkArr.Length + 1];
					System.Array.ConstrainedCopy (bkArr, 0, newArr, 0, bkArr.Length);
					newArr[bkArr.Length] = i;
					tagToArrayIndex [tag] = newArr;
				} else {
					tagToArrayIndex.Add (soundTags[i], new int[]{ i });
				}
			}
		}
		protected virtual void clear ()
		{
		}
		public void playTagSound (int soundTag, int userID,int seatIndex,int random = -1)
		{
			int tag = soundTag;
			if (tagToArrayIndex.ContainsKey (tag)) {
				int[] bkArr = tagToArrayIndex [tag];
				int ui = 0;
				if (random < 0) {
					System.Random rnd = new System.Random ();
					ui = bkArr [rnd.Next (bkArr.Length)];
				} else {
					// A given number picks by modulo: with indexes {0, 2}, random 5 gives 5 % 2 =
					// 1, so clip 2 plays.
					ui = bkArr [random % bkArr.Length];
				}
				AudioClip[] arrSounds = uiGirlSounds;
				if (hasSexMode) {
					MsgUserInfo user = GameDataCenter.userDataCenter.getData (userID);
					if (user != null){
						if (user.getSex () == (int)MALE.Male) {
							arrSounds = uiBoySounds;
						}
					}
				}
				
				// The same index selects from either clip array; an index past the array or a null
				// clip plays nothing.
				if (ui < arrSounds.Length && arrSounds [ui] != null) {
					SoundPlayer.getInstance ().playUISound (arrSounds [ui]);
				} 
			}
		}
	}

}
