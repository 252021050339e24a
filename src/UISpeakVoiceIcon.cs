/*
 * Per-seat speaking indicator. When VoiceChat starts playing a clip for this seat, it lowers
 * background sound and shows the icon and the whole seconds. Once the clip's end time passes,
 * Update hides them and restores the sound. The subscription is tied to onInit and onClear.
 */
using com.priravo.game.ui;
using UnityEngine;
using UnityEngine.UI;
using com.priravo.game;

public class UISpeakVoiceIcon : UIBaseSeat
{

	[SerializeField]
	private GameObject icon;
    [SerializeField]
	private Text numShow;

	private double endTimePoint;

	protected override void onInit(){
		base.onInit ();
		VoiceChatEventCenter.instance.onPlayPLayerSpeakVoice += onPlayerVoice;
		if(icon!=null){
			icon.gameObject.SetActive(false);
		}
		if(numShow!=null){
			numShow.gameObject.SetActive(false);
		}
	}
	protected override void onClear(){
		base.onClear ();
        VoiceChatEventCenter.instance.onPlayPLayerSpeakVoice -= onPlayerVoice;
		pauseBgSound (false);
	}


	private void onPlayerVoice(int userID,int seatIndex,float timeLength){
		
		int idx = getSeatIndex ();
		if (idx == seatIndex)
		{
			pauseBgSound(true);
			if (icon != null)
			{
				icon.gameObject.SetActive(true);
			}
			// A later clip for the same seat replaces the end time, so the icon stays up until the
			// newest clip ends.
			this.endTimePoint = UnityEngine.Time.time + timeLength;
			if (numShow != null)
			{
				numShow.gameObject.SetActive(true);
				// Rounded up, so 2.3 seconds shows 3 followed by a quote mark.
				this.numShow.text = Mathf.CeilToInt(timeLength).ToString()+"\"";
			}
		}
		
		
	}

	private void pauseBgSound(bool pause){
			if(pause){
				GameSoundControler.instance.miniBGSound(this);
			}else{
				GameSoundControler.instance.unminiBGSound(this);
			}
	}
	

	private void Update(){
		// An end time of 0 means idle; resetting it below stops the hide step from repeating.
		if(endTimePoint<=0){return ;}
		if(UnityEngine.Time.time>=endTimePoint){
			pauseBgSound(false);
			this.endTimePoint = 0;
			if(icon!=null){
				icon.gameObject.SetActive(false);
			}
			if(numShow!=null){
				numShow.gameObject.SetActive(false);
			}
		}
	}

}
