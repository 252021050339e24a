/*
 * Activates one of the indexed children 0 to 8 and starts its GunSoundPlayer if it has one.
 */
using UnityEngine;
namespace com.priravo.game.poker.thirtween.ui{
	public class DaqiangAnim : UIDisplayTagSwitch
	{
		public void play(int o){
			if(o >= 0 && o <= 8){
				GameObject go = getGameObjectByIndex(o);
				if(go != null){
					go.SetActive(true);
					GunSoundPlayer gsp = go.GetComponent<GunSoundPlayer>();
					if(gsp != null){
						gsp.play();
					}
				}
			}
		}
	}
}
