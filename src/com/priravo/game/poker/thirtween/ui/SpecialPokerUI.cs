/*
 * Displays one seat's special hand: its pokers, a type icon and a tagged view, both chosen from
 * the highest set bit between 2^29 and 2^17. It also shows a signed score, a gun animation and a
 * row of hit markers revealed one per hit call. toClear resets the cards, icon, markers, counter
 * and gun so the view can be reused. OnDestroy releases the pokers and the sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using com.priravo.game.poker;
using com.priravo.game;

namespace com.priravo.game.poker.thirtween.ui
{
	public class  SpecialPokerUI : MonoBehaviour
	{
		[SerializeField]
		private Sprite[] pokerTypeImgList;

		[SerializeField]
		private PokerList pokerList;

		[SerializeField]
		private Image pokerTypeImg;

		[SerializeField]
		private Text scoretxt;

		[SerializeField]
		private UIDisplayTagSwitch pokerTypeShow;

		[SerializeField]
		private ImageString scoreImgStr;

		[SerializeField]
		private GunPlayer gplayer;
		[SerializeField]
		private Image[] hitImg;
		[SerializeField]
		private bool showJiaHao;
		[SerializeField]
		private UIDisplayTagSwitch gunFireEffect;

		/// <summary>
		/// Index of the next hit marker to reveal; toClear resets it to 0.
		/// </summary>
		private int hitI;

		public void fire(int dir){
			if (gplayer != null) {
                gplayer.gameObject.SetActive(true);
				// Each fire adds one completion subscription, which gunPlayComplet or toClear
				// removes again; the player object is hidden when playback ends.
				gplayer.onPlayComplet += gunPlayComplet;
				gplayer.play (dir);
			}
		}

		public void fireToEffect(int seatIndex){
			if (gunFireEffect != null) {
				gunFireEffect.showTag (seatIndex);
			}
		}

		private void gunPlayComplet(){
			gplayer.onPlayComplet -= gunPlayComplet;
            gplayer.gameObject.SetActive(false);
		}

		public void hit(){
			// Calls beyond the number of markers are ignored.
			if (hitI < hitImg.Length) {
				hitImg [hitI].gameObject.SetActive (true);
				hitI += 1;
			}
		}

		public void toClear(){
			pokerList.setPokers (null);
			if (pokerTypeImg != null) {
				pokerTypeImg.sprite = null;
			}
			int length = hitImg.Length;
			for (int i = 0; i < length; i++) {
				hitImg [i].gameObject.SetActive (false);
			}
			if (gplayer != null) {
                gplayer.gameObject.SetActive (false);
				gplayer.onPlayComplet -= gunPlayComplet;
			}
			hitI = 0;
		}

		public void setScore(int num){
			string s = num.ToString ();
			// With showJiaHao set, 5 becomes "+5", while 0 and negatives such as -3 are shown as
			// they are.
			if (showJiaHao && num > 0) {
				s = "+" + s;
			}
			if (scoretxt != null) {
				scoretxt.text = s ;
			}
			if (scoreImgStr != null) {
				scoreImgStr.setValue (s);
			}
		}

		public void setPokerType(short[] pokers, int type){
			pokerList.setPokers (pokers);
			if (pokerTypeImg != null) {
				pokerTypeImg.sprite = getPokerTypeImg (type);
			}
			if (pokerTypeShow != null) {
				pokerTypeShow.showTag (getPokerType(type));
			}
		}

		/// <summary>
		/// Returns the highest set bit from 2^29 down to 2^17, so 393216 (262144 + 131072) gives
		/// 262144. If none of those bits is set, the whole value is returned unchanged.
		/// </summary>
		private int getPokerType(int types){
			if ((types & 536870912) > 0) {
				return 536870912;
			}
			if ((types & 268435456) > 0) {
				return 268435456;
			}
			if ((types & 134217728) > 0) {
				return 134217728;
			}
			if ((types & 67108864) > 0) {
				return 67108864;
			}
			if ((types & 33554432) > 0) {
				return 33554432;
			}
			if ((types & 16777216) > 0) {
				return 16777216;
			}
			if ((types & 8388608) > 0) {
				return 8388608;
			}
			if ((types & 4194304) > 0) {
				return 4194304;
			}
			if ((types & 2097152) > 0) {
				return 2097152;
			}
			if ((types & 1048576) > 0) {
				return 1048576;
			}
			if ((types & 524288) > 0) {
				return 524288;
			}
			if ((types & 262144) > 0) {
				return 262144;
			}
			if ((types & 131072) > 0) {
				return 131072;
			}
			return types;
		}

		/// <summary>
		/// Bits 2^29 to 2^22 map to sprite indices 13 to 6, and bits 2^21 to 2^17 map to indices 4
		/// to 0. Index 5 is never chosen, and the array needs at least 14 entries. Returns null
		/// when none of these bits is set.
		/// </summary>
		private Sprite getPokerTypeImg(int types){
			if ((types & 536870912) > 0) {
				return pokerTypeImgList[13];
			}
			if ((types & 268435456) > 0) {
				return pokerTypeImgList[12];
			}
			if ((types & 134217728) > 0) {
				return pokerTypeImgList[11];
			}
			if ((types & 67108864) > 0) {
				return pokerTypeImgList[10];
			}
			if ((types & 33554432) > 0) {
				return pokerTypeImgList[9];
			}
			if ((types & 16777216) > 0) {
				return pokerTypeImgList[8];
			}
			if ((types & 8388608) > 0) {
				return pokerTypeImgList[7];
			}
			if ((types & 4194304) > 0) {
				return pokerTypeImgList[6];
			}
			if ((types & 2097152) > 0) {
				return pokerTypeImgList[4];
			}
			if ((types & 1048576) > 0) {
				return pokerTypeImgList[3];
			}
			if ((types & 524288) > 0) {
				return pokerTypeImgList[2];
			}
			if ((types & 262144) > 0) {
				return pokerTypeImgList[1];
			}
			if ((types & 131072) > 0) {
				return pokerTypeImgList[0];
			}
			return null;
		}

		private void OnDestroy(){
			pokerList.setPokers (null);
			if (pokerTypeImg != null) {
				pokerTypeImg.sprite = null;
			}
		}

	}
}
