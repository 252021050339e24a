/*
 * Tip panel; nextTimeShow stores the doubleClickLockTips preference that FishLoading checks before
 * showing it.
 */
using UnityEngine;

public class ClickTips : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}


	public void closeTips(){
		gameObject.SetActive (false);
		Destroy (gameObject);

	}
	public void nextTimeShow(bool b){
		PlayerPrefs.SetInt ("doubleClickLockTips", b?1:0);
	}
}
