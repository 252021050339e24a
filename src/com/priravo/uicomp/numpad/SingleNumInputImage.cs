/*
 * Shows one digit as a sprite from sps, where sps[n] is the image for digit n.
 */
using UnityEngine;

using UnityEngine.UI;

namespace com.priravo.uicomp.numpad
{
	public class SingleNumInputImage : ISingleNumInput
	{
		[SerializeField]
		private Sprite[] sps;
		[SerializeField]
		private Image img;
		
		public override void setNum (char chat)
		{
			if (img != null) {
				int num = -1;
				switch (chat) {
				case '0':
					num = 0;
					break;
				case '1':
					num = 1;
					break;
				case '2':
					num = 2;
					break;
				case '3':
					num = 3;
					break;
				case '4':
					num = 4;
					break;
				case '5':
					num = 5;
					break;
				case '6':
					num = 6;
					break;
				case '7':
					num = 7;
					break;
				case '8':
					num = 8;
					break;
				case '9':
					num = 9;
					break;
				}
				
				
				// A non-digit character, including '\0', or a digit that has no sprite in sps
				// hides the image; with 5 sprites, '7' hides it.
				if (num != -1 && num < sps.Length) {
					img.gameObject.SetActive (true);
					img.sprite = sps [num];
				} else {
					img.gameObject.SetActive (false);
				}
				
				
			}
			
		}

	}
}
