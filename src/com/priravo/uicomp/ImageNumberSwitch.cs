/*
 * Picks one of two image texts by sign: values below 0 go to negativeText, others to positiveText,
 * and only that one stays active.
 */
using UnityEngine;

namespace com.priravo.uicomp
{
	public class ImageNumberSwitch:AbstractImageText
	{
		[SerializeField]
		private AbstractImageText negativeText;
		[SerializeField]
		private AbstractImageText positiveText;
		public override void  setValue (int value)
		{
			base.setValue (value);
			negativeText.gameObject.SetActive (value < 0);
			positiveText.gameObject.SetActive (value >= 0);
			if (value >=0) {
				// The int is passed as text, so a negative value reaches negativeText with its
				// minus sign, as in "-5".
				positiveText.setValue (value.ToString());
			} else {
				negativeText.setValue (value.ToString());
			}

		}
		public override void setValue (string str, int value)
		{
			base.setValue (str, value);
			negativeText.gameObject.SetActive (value < 0);
			positiveText.gameObject.SetActive (value >= 0);
			if (value >=0) {
				positiveText.setValue (str);
			} else {
				negativeText.setValue (str);
			}
		}
	}
}
