/*
 * Shows one group of objects and hides another according to the shared buy-mode flag. Start
 * subscribes to the flag's change event and applies it once, click flips the flag and reapplies
 * it, and OnDestroy unsubscribes. Null entries in either array are skipped.
 */
using UnityEngine;
using com.priravo.game;

public class BuyModeSwitcher : MonoBehaviour {
	
	[SerializeField]
	private GameObject[] shows;
	
	[SerializeField]
	private GameObject[] hides;
	
	// Use this for initialization
	void Start () {
		GameUISetActive.instance.onBuyModeChage += onChange;
		onChange ();
	}
	
	void OnDestroy(){
		GameUISetActive.instance.onBuyModeChage -= onChange;
	}
	
	private void onChange(){
		bool b = GameUISetActive.instance.buyOnActive;
		
		int i = 0;
		int l = shows.Length;
		
		for(; i<l; i++){
			if(shows[i] != null){
				shows [i].SetActive (b);
			}
		}
		
		if (hides != null && hides.Length > 0) {
			i = 0;
			l = hides.Length;
			for(; i<l; i++){
				if(hides[i] != null){
					hides [i].SetActive (!b);
				}
			}
		}
	}
	
	public void click(){
		GameUISetActive.instance.buyOnActive = !GameUISetActive.instance.buyOnActive;
		onChange ();
	}
}
