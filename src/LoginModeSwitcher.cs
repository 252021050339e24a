/*
 * Shows one group of objects and hides another according to the shared login-mode flag. Start
 * subscribes to the flag's change event and applies it once, click flips the flag and reapplies
 * it, and OnDestroy unsubscribes. The shows array must be assigned, while hides may be null.
 */
using UnityEngine;
using com.priravo.game;

public class LoginModeSwitcher : MonoBehaviour {

	[SerializeField]
	private GameObject[] shows;

	[SerializeField]
	private GameObject[] hides;	

	// Use this for initialization
	void Start () {
		GameUISetActive.instance.onWeixinLoginModeChange += onChange;
		onChange ();
	}

	void OnDestroy(){
		GameUISetActive.instance.onWeixinLoginModeChange -= onChange;
	}

	private void onChange(){
		bool b = GameUISetActive.instance.weiXinOnActive;

		int i = 0;
		int l = shows.Length;
		
		for(; i<l; i++){
			shows [i].SetActive (b);
		}
		
		if (hides != null && hides.Length > 0) {
			i = 0;
			l = hides.Length;
			for(; i<l; i++){
				hides [i].SetActive (!b);
			}
		}
	}

	public void click(){
		GameUISetActive.instance.weiXinOnActive = !GameUISetActive.instance.weiXinOnActive;
		onChange ();
	}
}
