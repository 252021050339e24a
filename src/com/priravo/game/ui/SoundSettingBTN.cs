/*
 * Toggles the global sound setting on click and keeps the open and closed icons in step with it.
 * Changes made elsewhere also update the icons through the settings-change event.
 */
using UnityEngine;

namespace com.priravo.game.ui {
	public class SoundSettingBTN : MonoBehaviour {
		
		[SerializeField]
		private GameObject soundCloseIcon;
		
		[SerializeField]
		private GameObject soundOpenIcon;
		
		void Start () {
			updateStat();
			
			GlobalEventCenter.instance.SoundSettingChnageHandler += onSettingChange;
		}
		
		void OnDestroy() {
			GlobalEventCenter.instance.SoundSettingChnageHandler -= onSettingChange;
		}
		
		private void onSettingChange () {
			updateStat();
		}
		
		public void onClick () {
			GameSetting.instance.soundOn = !GameSetting.instance.soundOn;
			updateStat();
		}
		
		/// <summary>
		/// Either icon may be unassigned; each assigned one is shown only in its matching sound
		/// state.
		/// </summary>
		private void updateStat () {
			if ( soundCloseIcon != null ) { 
				soundCloseIcon.SetActive(!GameSetting.instance.soundOn);
			}
			if ( soundOpenIcon != null ) { 
				soundOpenIcon.SetActive(GameSetting.instance.soundOn);
			}
		}
		
		
	}
}
