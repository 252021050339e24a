/*
 * Shows a fraction from 0 to 1 by scaling bar horizontally; values outside that range are clamped,
 * so 1.3 shows a full bar.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.uicomp
{
	public class ProgressBar : MonoBehaviour
	{
		[SerializeField]
		private Image bar;

		private Vector3 scaleVec = new Vector3 (1, 1, 1);

		public void setPrgress (float percent)
		{
			if (percent > 1) {
				percent = 1;
			} else if (percent < 0) {
				percent = 0;
			}
			if (bar != null) {
				scaleVec.x = percent;
				bar.transform.localScale = scaleVec;
			}

		}


	}
}
