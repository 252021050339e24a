/*
 * Moves a Text horizontally inside its RectTransform to show text wider than it. getMaxHScroll is
 * the overflow width, 0 when the text fits. setHScroll clamps to it from above only, while
 * _setHScroll applies any value, which lets subclasses start outside the container.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.priravo.uicomp
{
	/// <summary>
	/// mask 静态模式+可横向滚动(不能竖直))
	/// </summary>
	public class HScrollText:MonoBehaviour
	{
		[SerializeField]
		private Text textShow;
		protected RectTransform rectTransform;
		protected RectTransform textRect;
		private Vector2 position = new Vector2 ();
		void Awake ()
		{
			rectTransform = GetComponent<RectTransform> ();
			textRect = textShow.GetComponent<RectTransform> ();

		}

		public string text {
			set {
				textShow.text = value;
			}
			get {
				return textShow.text;
			}
		}

		public float getMaxHScroll(){
			return Mathf.Max (0, textShow.preferredWidth - rectTransform.sizeDelta.x);
		}
		public void setHScroll(float scroll){

			float s = Mathf.Min (scroll, getMaxHScroll ());
			_setHScroll(s);
		}

		protected void _setHScroll(float scroll){
			position.x = -scroll;
			textRect.anchoredPosition = position;
		}
	}
}
