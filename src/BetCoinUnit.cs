/*
 * Shows one bet reward. setup starts a local upward move and fills in the number. When the move
 * ends, AnimEnd1 hides the coin animation, reveals the number and sets showUpOver.
 */
using UnityEngine;

public class BetCoinUnit : MonoBehaviour {
    public GameObject coinBalala;
    public BetCoinNumber textNum;
    public bool showUpOver = false;

	public void setup(int num, bool bColor,int odds){

        // Rise height is six units per odds step, capped at 400: odds 50 gives 300, and odds 80 or
        // more gives 400.
        int tINt = Mathf.Min(odds * 6, 400);
        iTween.MoveTo(gameObject, iTween.Hash("y", tINt,
			"islocal",true,
			"speed", 300f,
			"easeType", iTween.EaseType.easeOutSine,
			"loopType", "none",
            "delay", 0.1f,
			"oncomplete", "AnimEnd1"));

		textNum.Setup (num,bColor);
	}

    void AnimEnd1() {
        // コインアニメ
        showUpOver = true;
        coinBalala.gameObject.SetActive(false);
        textNum.gameObject.SetActive(true);
     }

    public void clear() {
        Destroy(gameObject);
    }
}
