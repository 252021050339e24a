/*
 * Start gives chat the SpeakDataHandler on this GameObject. login posts a username and password to
 * the configured login URL in a coroutine. onWebResult parses the reply by action code: 0 writes
 * version data into GameConfig, and 1 reads token, ip and port.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.priravo.game;
using com.priravo.game.user;
using UnityEngine.UI;

public class testChat : MonoBehaviour {
	public VoiceChat chat;
	#region 控件

	[SerializeField]
	private InputField room_Input;
	#endregion
	// Use this for initialization
	void Start () {

		// GetComponent returns null unless a SpeakDataHandler sits on this same GameObject.
		SpeakDataHandler speakderceiver = this.gameObject.GetComponent<SpeakDataHandler>();
		chat.setSpeakDataHandler (speakderceiver);
	}

	public void login(){
		login("test_user","PASSWORD_PLACEHOLDER");
	}
	public void login(string name,string psw){
		WWWForm form = new WWWForm();
		form.AddField ("username",name);
		form.AddField ("password",psw);
		request (form,com.priravo.game.GameConfig.WEB_ROOT+com.priravo.game.GameConfig.WEB_LOGIN,1);
	}

	void request(WWWForm form, string url , int action  ) {
		StartCoroutine (_request (form,url, action));
	}

	IEnumerator _request(WWWForm form,string url,  int action){
		WWW myWWW = new WWW (url, form);
		// Yielding the WWW resumes the coroutine once the request finishes, so text is complete on
		// the next line.
		yield return myWWW;
		onWebResult (myWWW.text, action);
	}

	void onWebResult(string data, int action, int resultNum =0 ){
		switch (action) {
		case 0:
			if ( data != string.Empty ) {
				Dictionary<string,string> verMap = UserWebUtils.getKeyValueDic (data);
				// Keys v and u must be present and v must be numeric; otherwise the indexer or
				// int.Parse throws.
				string ver = verMap ["v"];
				GameConfig.VERSION_FILE = verMap ["u"];
				GameConfig.NEW_VERSION = int.Parse( ver );
				if ( GameConfig.NEW_VERSION > GameConfig.VERSION ) {
				}
			}
			break;
		case 1:
			Dictionary<string,string> keyValues = UserWebUtils.getKeyValueDic (data);
			if (keyValues != null) {
				string token = keyValues ["token"];
				string ip = keyValues ["ip"];
				int port = int.Parse(keyValues ["port"]);
			} else {
				
			}

			break;
		}
	}
	public void enterRoom(){
	}


	
	// Update is called once per frame
	void Update () {
	
	}
}
