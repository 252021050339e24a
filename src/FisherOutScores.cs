/*
 * Polls the score text and shows scoreImage only when the parsed number exceeds 900000.
 */
using UnityEngine;
using UnityEngine.UI;

public class FisherOutScores : MonoBehaviour
{

	[SerializeField]
	private Text scoreTxt;
	[SerializeField]
	private Image scoreImage;
	private int delayFrame = 10;

	void Update ()
	{
		// The first check comes after 10 frames and later checks every 20; the image is hidden
		// during the last three countdown frames, so it blinks off before each recheck.
		if (delayFrame > 0) {
			delayFrame--;
			if (delayFrame <= 2) {
				scoreImage.gameObject.SetActive (false);
			}
			return;
		}

		int n = int.Parse (scoreTxt.text);
		if (n > 900000) {
			scoreImage.gameObject.SetActive (true);
		} else { 
			scoreImage.gameObject.SetActive (false);
		}
		delayFrame = 20;
	}

}
