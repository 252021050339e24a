/*
 * Singleton event hub for the voice feature with four events: new init data, login success, room
 * change and clip playback. Each dispatch invokes subscribers synchronously on the calling thread
 * and does nothing when none are attached. ChatHandler moves login and room change to the main
 * thread before dispatching.
 */
using com.priravo.gate.message;
using UnityEngine;
using com.priravo.room.message;
using MoPhoGames.USpeak.Interface;


public class VoiceChatEventCenter
{

    public static readonly VoiceChatEventCenter instance = new VoiceChatEventCenter();

	//当前房间消息
	public delegate void OnVoiceServerChange(MsgVoiceChatInit msg);
	public event OnVoiceServerChange onVoiceServerChange;
	public void dispatchOnVoiceServerChange(MsgVoiceChatInit msg){
		if(this.onVoiceServerChange != null){
			onVoiceServerChange.Invoke(msg);
		}
	}

	//登陆成功
	public delegate void OnLogin(MsgLogin msg);
	public event OnLogin onLogin;
	public void dispatchOnLogin(MsgLogin msg){
		if(onLogin != null){
			onLogin.Invoke(msg);
		}
	}

	//换房间
	public delegate void OnChangeRoom(int roomID,int userID,int oldRoomID);
	public event OnChangeRoom onChangeRoom;
	public void dispatchOnChangeRoom(int roomID,int userID,int oldRoomID){
		if(onChangeRoom != null){
			onChangeRoom.Invoke(roomID,userID,oldRoomID);
		}
	}


	//播放谁的声音，以及持续时间
	public delegate void OnPlayPLayerSpeakVoice(int userID,int seatIndex,float timeLength);
	public event OnPlayPLayerSpeakVoice onPlayPLayerSpeakVoice;
	/// <summary>
	/// Raised by VoiceChat.Update as each clip starts; UISpeakVoiceIcon shows the indicator for the
	/// matching seat.
	/// </summary>
	public void dispatchOnPlayPLayerSpeakVoice(int userID,int seatIndex,float timeLength){
		if(onPlayPLayerSpeakVoice != null){
			onPlayPLayerSpeakVoice.Invoke(userID,seatIndex,timeLength);
		}
	}


}
