/*
 * Shows a chat bubble for a fixed time: setText reveals it, sets the text, widens it to fit and
 * restarts the hide timer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
namespace com.priravo.uicomp
{
	/// <summary>
	/// 气泡显示
	/// </summary>
	public class ChatShow:MonoBehaviour
	{
		[SerializeField]
		private Text textShow;
		[SerializeField]
		private RectTransform rectTransform;
		[SerializeField]
		private float showTimeSecond;

		private Vector2 size;
		private Coroutine checkCor;
		// Use this for initialization
		void Start ()
		{
			size = rectTransform.sizeDelta;
			gameObject.SetActive (false);
		}
	
		public void setText (string msg)
		{
			// Activation comes first, since a coroutine cannot start on an inactive object.
			gameObject.SetActive (true);
			if (checkCor != null) {
				StopCoroutine (checkCor);
			}
			checkCor = StartCoroutine (checkEnd ());
			textShow.text = msg;
			// Width is the text's preferred width plus 40, so text 120 wide gives a bubble 160
			// wide; height stays as cached in Start.
			size.x = textShow.preferredWidth + 40;
			rectTransform.sizeDelta = size;
		}
		IEnumerator checkEnd(){
			yield return new WaitForSeconds (showTimeSecond);
			checkCor = null;
			gameObject.SetActive (false);
		}
	}
}
