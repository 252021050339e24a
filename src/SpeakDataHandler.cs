using UnityEngine;
using MoPhoGames.USpeak.Interface;
using UnityEngine.UI;

/// <summary>
/// Voice data receiver for testChat.
/// </summary>
public class SpeakDataHandler : MonoBehaviour ,ISpeakDataHandler {

	[SerializeField]
	Text room_Input;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//处理语音
	public void OneVoicePlayer (MsgChatVoiceData data)
	{
		// Appends each player id followed by "<<", so the text grows with every message.
		this.room_Input.text += data.getPlayerId()+"<<"; 
	}
}
