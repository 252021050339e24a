/*
 * A chip that picks its background from the value table, or from the raw value when not listed,
 * and shows the amount as text; unlike the base it never hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.game.ui
{
	public class UIChipsDynamicText : UIChips
    {
		[SerializeField]
		private Text text;

		protected override void updateShow(){
            if(chips == 0){
                return;
            }
            // An unlisted value picks by itself: 2500 with four backgrounds uses 2500 % 4 = 0.
            int bgIndex = chips;
            if (chipsNumToArrayIndexDic.ContainsKey(chips))
            {
                bgIndex = chipsNumToArrayIndexDic[chips];
            }

            bgIndex = bgIndex % chipsBgArr.Length;
            bgImage.sprite = chipsBgArr[bgIndex];
            bgImage.SetNativeSize();
           

			text.text = checkGetNumString(chips);
		}

        /// <summary>
        /// Integer division drops the remainder: 999 shows as 999, 2500 as 2千 and 25000 as 2万.
        /// </summary>
        private string checkGetNumString(int chips)
        {
            if (chips < 1000)
            {
                return chips.ToString();
            }
            else if (chips >= 10000)
            {
                return (chips / 10000).ToString() + "万";
            }
            else
            {
                return (chips / 1000).ToString() + "千";
            }
        }
	}
}
