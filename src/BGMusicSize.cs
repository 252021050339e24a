/*
 * Keeps two sliders in step with the shared game settings: Start copies the background and UI
 * volumes into them, and the two handlers write slider values back.
 */
using UnityEngine;
using  UnityEngine.UI;

public class BGMusicSize : MonoBehaviour {
	public Slider McSzie;
	public Slider UIMcsize;

	// Use this for initialization
	void Start () {
		McSzie.value = com.priravo.game.GameSetting.instance.bgVolume;
		UIMcsize.value = com.priravo.game.GameSetting.instance.uiVolume;
	}

	public void MusicVolume(float volume){
		com.priravo.game.GameSetting.instance.bgVolume = volume;
	}
		
	public void YingxiaoVl(float Volume){
		com.priravo.game.GameSetting.instance.uiVolume = Volume;
	}
}
