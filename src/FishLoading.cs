/*
 * Loading screen that lasts three seconds. Update fills the progress bar from elapsed game time;
 * the coroutine then shows the lock tip unless the player opted out, and destroys the screen.
 */
using UnityEngine;
using System.Collections;

public class FishLoading : MonoBehaviour {

	public ClickTips cTips;
	public com.priravo.uicomp.ProgressBar proBar;

	private double startLoading;
	void Start () {
		gameObject.SetActive (true);
		this.startLoading = ServiceLocator<ClockTimer>.Instance.GameMillisecond;
		StartCoroutine (loading ());
	}

	IEnumerator loading(){
		yield return new WaitForSeconds (3);
		int isShow = PlayerPrefs.GetInt ("doubleClickLockTips", 0);
		if (isShow != 1) {
			cTips.gameObject.SetActive(true);
		}
		Destroy (gameObject);
	}
	void Update () {
		// Elapsed milliseconds divided by 3000, so 1500 ms in gives 0.5.
		float pro = (float)((ServiceLocator<ClockTimer>.Instance.GameMillisecond - this.startLoading)/3000);
		this.proBar.setPrgress (pro);
	}
}
