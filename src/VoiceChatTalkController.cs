/*
 * Push-to-talk control. Pressing the button starts timing, shows the recording UI, stops voice
 * playback and pauses all audio. Releasing hides the UI and resumes audio. ShouldSend reports
 * whether recording is active. While it is, ShouldSend updates the seconds text and the progress
 * bar, and ends recording by itself once MAXTIME is reached.
 */
using UnityEngine;
using MoPhoGames.USpeak.Core;
using MoPhoGames.USpeak.Interface;
using com.priravo.gate.message;
using com.priravo.uicomp;
using com.priravo.game.ui;
using UnityEngine.UI;
using MoPhoGames;

public class VoiceChatTalkController : MonoBehaviour, IUSpeakTalkController
{
	
	[HideInInspector]
	[SerializeField]
	public KeyCode TriggerKey;
	[HideInInspector]
	[SerializeField]
	public int ToggleMode;
	private bool val;
	
	
	public Button btn;

    [SerializeField]
	private GameObject recordingIcon;
    [SerializeField]
	private Text recordingTxt;
    [SerializeField]
	private ProgressBar recordingProgressBar;
    /// <summary>
    /// Recording limit in seconds; ShouldSend releases the button when the held time reaches it.
    /// </summary>
    [SerializeField]
	private float MAXTIME = 20;


	public bool cancelAble;
	
	private bool isExit;
	
	private float startTime;
	private float timeLength;


 	public void OnInspectorGUI()
	{
	}

	private void Start(){
		EventTriggerListener.Get (btn.gameObject).onUp = OnButtonUp;
		EventTriggerListener.Get (btn.gameObject).onDown = OnButtonDown;
		// With cancelAble, dragging off the button before release cancels the clip, because a
		// release after leaving reports a length of 0, which the sender drops.
		if(cancelAble){
			EventTriggerListener.Get (btn.gameObject).onExit = onBtnExit;
			EventTriggerListener.Get (btn.gameObject).onEnter = onBtnEnter;
		}
		if(recordingIcon!=null){
			recordingIcon.SetActive (false);
		}
		if(recordingTxt!=null){
			recordingTxt.gameObject.SetActive (false);
		}
		if(recordingProgressBar!=null){
			recordingProgressBar.gameObject.SetActive (false);
		}
	}
	private void onBtnExit(GameObject obj){
		isExit = true;
	}
	private void onBtnEnter(GameObject obj){
		isExit = false;
	}
	
	
	public void OnButtonUp(GameObject obj){
		// Release ends recording and sends only if the pointer is still on the button; isExit is
		// true when the pointer has left with cancelAble set.
		val = false;

		timeLength = isExit ? 0 : UnityEngine.Time.time - startTime;
		
		Debug.Log ("voice time length: "+timeLength);

		if(recordingIcon!=null){
			recordingIcon.SetActive (false);
		}
		if(recordingTxt!=null){
			recordingTxt.gameObject.SetActive (false);
		}
		if(recordingProgressBar!=null){
			recordingProgressBar.gameObject.SetActive (false);
		}

		// Undoes the pause set in OnButtonDown so audio plays again.
		AudioListener.pause = false;

	}
	
	public void OnButtonDown(GameObject obj){
		
		isExit = false;
		
		Debug.Log ("down");
		val = true;
		startTime = UnityEngine.Time.time;
		if(recordingIcon!=null){
			recordingIcon.SetActive (true);
		}
		if(recordingTxt!=null){
			recordingTxt.gameObject.SetActive (true);
		}
		if(recordingProgressBar!=null){
			recordingProgressBar.gameObject.SetActive (true);
		}
		
		USpeakAudioManager.StopAll ();
		AudioListener.pause = true;
	}

	public float getTimeLength(){
		// Holds the last computed length, which is 0 after a cancelled release.
		return timeLength;
	}
	
	public bool ShouldSend()
	{

		if(val){
			// Recomputed on every call while held, so the shown count and progress follow how
			// often the caller polls.
			timeLength = UnityEngine.Time.time - startTime;
			
			if(recordingTxt!=null){
				recordingTxt.text = Mathf.CeilToInt(timeLength).ToString()+"\"";
			}
			
			if(recordingProgressBar!=null){
					// Progress is a fraction of the limit: 5 seconds held with MAXTIME 20 gives
					// 0.25.
					recordingProgressBar.setPrgress(timeLength/MAXTIME);
			}
			
			if(timeLength >= MAXTIME){
					// Forcing release sets val false, so this same call returns false and
					// recording stops at the limit.
					OnButtonUp(null);
			}
		}

		return val;
	}
	
	
}
