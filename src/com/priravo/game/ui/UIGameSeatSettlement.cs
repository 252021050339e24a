/*
 * With autoShow, hides this object at Start and shows it again when the settlement statistics
 * event fires; otherwise it never subscribes and stays as placed.
 */
using UnityEngine;
using com.priravo.game.stat;


namespace com.priravo.game.ui
{
	public class UIGameSeatSettlement : MonoBehaviour
    {

		[SerializeField]
		private bool autoShow = true;

		void Start ()
		{	
			if(autoShow){
				gameObject.SetActive(false);
				GameStatatics.instance.onGameStatSettlement += onGameEndStat;
			}
		}

		void OnDestroy ()
		{
			GameStatatics.instance.onGameStatSettlement -= onGameEndStat;
		}


		private void onGameEndStat ()
		{
			if(autoShow){
				gameObject.SetActive(true);
			}
		}


	}
}
