/*
 * Shows a special hand type as an icon and a tagged view and, on confirmation, submits it through
 * GameThirtween. showPokerType picks the highest set bit from 2^29 down to 2^17, using the same
 * icon mapping as SpecialPokerUI, and stores it in currType. doEnter submits currType only when it
 * is nonzero and then hides the panel either way.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.poker.thirtween.ui
{
	public class ThirtweenSpecialPokerTypePanel : MonoBehaviour
	{
		[SerializeField]
		private Image pokerTypeImg;

		[SerializeField]
		private Sprite[] pokerTypeIcons;
		[SerializeField]
		private UIDisplayTagSwitch pokerTypeShowSwitch;

		private int currType;

		/// <summary>
		/// For example, 1048576 plus any lower bits gives icon 3 and a currType of 1048576. With
		/// none of these bits set, currType becomes 0, the icon is cleared and tag 0 is shown.
		/// </summary>
		public void showPokerType(int types){
			if ((types & 536870912) > 0) {
				setPokerTypeIconIndex (13);
				currType = 536870912;
			} else if ((types & 268435456) > 0) {
				setPokerTypeIconIndex (12);
				currType = 268435456;
			} else if ((types & 134217728) > 0) {
				setPokerTypeIconIndex (11);
				currType = 134217728;
			} else if ((types & 67108864) > 0) {
				setPokerTypeIconIndex (10);
				currType = 67108864;
			} else if ((types & 33554432) > 0) {
				setPokerTypeIconIndex (9);
				currType = 33554432;
			} else if ((types & 16777216) > 0) {
				setPokerTypeIconIndex (8);
				currType = 16777216;
			} else if ((types & 8388608) > 0) {
				setPokerTypeIconIndex (7);
				currType = 8388608;
			} else if ((types & 4194304) > 0) {
				setPokerTypeIconIndex (6);
				currType = 4194304;
			} else if ((types & 2097152) > 0) {
				setPokerTypeIconIndex (4);
				currType = 2097152;
			} else if ((types & 1048576) > 0) {
				setPokerTypeIconIndex (3);
				currType = 1048576;
			} else if ((types & 524288) > 0) {
				setPokerTypeIconIndex (2);
				currType = 524288;
			} else if ((types & 262144) > 0) {
				setPokerTypeIconIndex (1);
				currType = 262144;
			} else if ((types & 131072) > 0) {
				setPokerTypeIconIndex (0);
				currType = 131072;
			} else {
				currType = 0;
				if(pokerTypeImg != null){
					pokerTypeImg.sprite = null;
				}

            }
            if (pokerTypeShowSwitch != null)
            {
                pokerTypeShowSwitch.showTag(currType);
            }
        }

		private void setPokerTypeIconIndex(int index){
			// Skips the change when the index is beyond the icon array, which leaves the previous
			// sprite in place.
			if (pokerTypeImg != null && pokerTypeIcons != null && pokerTypeIcons.Length > index ) {
				pokerTypeImg.sprite = pokerTypeIcons [index];
			}

		}
		public void doEnter() {
			if (currType != 0) {
				GameThirtween.instance.submitSpecialPoker (currType);
			}
			this.gameObject.SetActive(false);
		}

		private void OnDestroy(){
			currType = 0;
			if (pokerTypeImg != null) {
				pokerTypeImg.sprite = null;
			}
		}
	}
}
