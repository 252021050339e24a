/*
 * Toggles the log text. Because showLog starts false, the first call hides the text and the next
 * one shows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class debug : MonoBehaviour 
{
	[SerializeField]
	Text log;
	bool showLog;

	// Use this for initialization
	void Start () {
	
	}

	public void showHideLog(){
		log.gameObject.SetActive(showLog);
		showLog = !showLog;
	}
}
