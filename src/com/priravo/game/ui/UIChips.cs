/*
 * A list item that draws a chip value with a number sprite and a background sprite. Awake maps
 * each value in chipsNumArr to its position, and that position picks the sprite in chipsNumPicArr,
 * so the two arrays must line up.
 */
using UnityEngine;
using com.priravo.uicomp;
using UnityEngine.UI;
using System.Collections.Generic;

namespace com.priravo.game.ui
{
	public class UIChips : AbstractListItem
	{
       

		[SerializeField]
		protected Sprite[] chipsBgArr;

		[SerializeField]
		protected Sprite[] chipsNumPicArr;

		[SerializeField]
		protected int[] chipsNumArr;

		[SerializeField]
		protected Image numImage;
		[SerializeField]
		protected Image bgImage;

		[SerializeField]
		protected int chips = 0;

		protected Dictionary<int, int> chipsNumToArrayIndexDic = new Dictionary<int, int>();

		private void Awake(){
			// Dictionary.Add throws on a repeated key, so chipsNumArr values must be distinct.
			for (int i = 0, len = chipsNumArr.Length; i < len; i++) {
				chipsNumToArrayIndexDic.Add (chipsNumArr [i], i);
			}

			updateShow ();
		}

		public override void setData (object data)
		{
			setData ((int)data);
		}
		public override void setData (int value)
		{
			chips = value;
			updateShow ();
		}

		public int getChips(){
			return chips;
		}

		protected virtual void updateShow ()
		{
            // Zero keeps the current look; a value missing from the table hides the chip.
            if (chips == 0)
            {
                return;
            }
		    if (chipsNumToArrayIndexDic.ContainsKey (chips)) {

				int picIndex = chipsNumToArrayIndexDic [chips]; 
                gameObject.SetActive(true);
                // Backgrounds repeat in a cycle: with four values and three backgrounds, the
                // fourth value (index 3) uses background 0.
                int bgIndex = picIndex % chipsBgArr.Length;
                bgImage.sprite = chipsBgArr[bgIndex];
                bgImage.SetNativeSize();

                numImage.sprite = chipsNumPicArr[picIndex];
                numImage.SetNativeSize();

			} else {
				gameObject.SetActive (false);
			}
		}

	}
}
