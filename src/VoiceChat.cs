/*
 * Connects the voice client and plays the clips it receives. Start registers this component with
 * the shared ChatServerManager and waits for MsgVoiceChatInit. When voice is enabled, it stores
 * the connection data, connects, and enters the room after login. Once its own room entry is
 * echoed, voiceing turns on and Update plays queued clips one at a time. exitRoom undoes the
 * subscriptions, clears queued data and closes the socket; it runs on destroy and when voice is
 * disabled.
 */
using UnityEngine;
using System.Collections.Generic;
using com.priravo.game;
using MoPhoGames.USpeak.Interface;
using MoPhoGames.USpeak.Core;
using com.priravo.gate.message;
using com.priravo.room.message;
using com.priravo.net;

public class VoiceChat : MonoBehaviour
{

    public bool AlertDisConn;

	private static  ChatServerManager instance = new ChatServerManager();
	public static ChatServerManager getServerMgr(){
		return instance;
	}

	private ISpeakDataHandler speakDatahandler;
	public void setSpeakDataHandler(ISpeakDataHandler handler){
		speakDatahandler = handler;
	}

	private bool voiceing;
	private float lastEndPoint;
	private USpeaker us;
	
	private Dictionary<int, float> userSpeakTimePoint = new Dictionary<int, float>();
	
	
	public void exitRoom(){
		VoiceChatEventCenter.instance.onChangeRoom -= onChangeRoom;

		VoiceChatEventCenter.instance.onVoiceServerChange -= checkServer;
		VoiceChatEventCenter.instance.onLogin -= onLogin;

		voiceing = false;
		connecting = false;
		ChatLocalData.instance.clearInitData();
		getServerMgr().exitRoom();
		getServerMgr().disconnect();
	}
	
	public void sendVoice(byte[] voice,float timeLength){

		getServerMgr().sendVoice(voice,timeLength,ChatLocalData.instance.seatIndex);
		
		// A copy with player id 0 is also queued locally, so the sender's own clip takes the same
		// playback and seat-icon path.
		MsgChatVoiceData msg = new MsgChatVoiceData(voice,timeLength,ChatLocalData.instance.seatIndex);
		msg.setPlayerId(0);
		ChatLocalData.instance.addVoice(msg);
	}
	public void waitVoiceDataInitToConn(){
		checkServer(ChatLocalData.instance.getVoiceChat());
		// checkServer runs once on the current data, then again on every later change.
		VoiceChatEventCenter.instance.onVoiceServerChange += checkServer;
	}
	private void Start()
	{
		this.us = USpeaker.Get(this);
		getServerMgr().vc = this;
		waitVoiceDataInitToConn();
	}
	
	private void Update()
	{
		if(!voiceing){return ;}
		if(us.isRecodeing()==true){
			return ;
		}
		
		MsgChatVoiceData msg = ChatLocalData.instance.getFirstVoice();
		if(msg==null){return ;}
		
		int userId = msg.getPlayerId();
		
		// Waits for the previous clip to end: a 3.2 second clip started at time 10 holds the queue
		// until 13.2.
		if(Time.time<lastEndPoint){
			return ;
		}
		//播放小喇叭
		us.ReceiveAudio(msg.getData());
		VoiceChatEventCenter.instance.dispatchOnPlayPLayerSpeakVoice(userId,msg.getSeatIndex(),msg.getTimelength());
		lastEndPoint = Time.time + msg.getTimelength();
		// The clip is removed only after playback starts, so a clip held back by recording or
		// timing stays at the head.
		ChatLocalData.instance.removeFirst();
	
	}
	private bool connecting = false;
	private void checkServer(MsgVoiceChatInit msg){
		if(msg==null){return ;}
		
		// connecting stops repeated enabled notices from starting a second connection until
		// exitRoom or onChangeRoom clears it.
		if(msg.voiceAble && !connecting){
			connecting = true;
			startToConnect(msg);
		}
		if(!msg.voiceAble){
			// exitRoom clears the stored init data, so the immediate checkServer inside
			// waitVoiceDataInitToConn sees null and returns.
			exitRoom();
			waitVoiceDataInitToConn();
		}
	}
	
	private void startToConnect(MsgVoiceChatInit msg){
		
		userSpeakTimePoint.Clear();
		
		voiceing = false;
		lastEndPoint = 0;
		
		
		ChatLocalData.instance.ip = msg.ip;
		ChatLocalData.instance.port = msg.port;
		ChatLocalData.instance.token = LocalGameData.instance.token;
		ChatLocalData.instance.roomID = msg.roomID;
		ChatLocalData.instance.serverID = msg.serverID;
		ChatLocalData.instance.seatIndex = msg.seatIndex;
		VoiceChatEventCenter.instance.onLogin += onLogin;
		getServerMgr().connectChatSocket();
	}
	private void onLogin(MsgLogin msg){
		// Unsubscribes itself, so only the first login after this connect sends the room request.
		VoiceChatEventCenter.instance.onLogin -= onLogin;
		ChatLocalData.instance.userID = msg.userID;
		VoiceChatEventCenter.instance.onChangeRoom += onChangeRoom;
		getServerMgr().enterRoom(ChatLocalData.instance.roomID,ChatLocalData.instance.serverID);
		
	}
	private void onChangeRoom(int roomID,int userID,int oldRoom){
		connecting = false;
		if(userID == ChatLocalData.instance.userID){
			voiceing = true;
			VoiceChatEventCenter.instance.onChangeRoom -= onChangeRoom;
		}
	}
	
	
	private void OnDestroy(){
		exitRoom();
	}
}
