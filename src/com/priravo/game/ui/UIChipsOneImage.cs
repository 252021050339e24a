/*
 * A single-image chip: the sprite chosen from chipsNumPicArr by the value's position in
 * chipsNumArr is drawn as the whole chip. The lookup table is built in onAwake after base.onAwake,
 * and values must be distinct because Dictionary.Add throws on a repeated key.
 */
using UnityEngine;
using com.priravo.uicomp;
using UnityEngine.UI;
using System.Collections.Generic;

namespace com.priravo.game.ui
{
	public class UIChipsOneImage : AbstractListItem
	{
		[SerializeField]
		protected Sprite[] chipsNumPicArr;

		[SerializeField]
		protected int[] chipsNumArr;

		[SerializeField]
		protected Image bgImage;		

		[SerializeField]
		protected int chips = 0;

		protected Dictionary<int, int> chipsNumToArrayIndexDic = new Dictionary<int, int>();

		protected override void onAwake(){
            base.onAwake();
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
            // Zero keeps the current sprite and visibility; a listed value shows the chip, any
            // other value hides it.
            if (chips == 0)
            {
                return;
            }
		    if (chipsNumToArrayIndexDic.ContainsKey (chips)) {
				
				int picIndex = chipsNumToArrayIndexDic [chips]; 
                gameObject.SetActive(true);                
                bgImage.sprite = chipsNumPicArr[picIndex];
                bgImage.SetNativeSize();

			} else {
				gameObject.SetActive (false);
			}
		}

	}
}
