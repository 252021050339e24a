/*
 * Holds process-wide state for the voice connection: server address, login token, room, server and
 * seat, the current MsgVoiceChatInit, and a FIFO of voice clips. Clips arrive from the network
 * thread and from local sends. The main thread consumes them by peeking with getFirstVoice and
 * then calling removeFirst.
 */
using UnityEngine;
using System.Collections;
using com.priravo.gps;
using com.priravo.net;
using com.priravo.net.message;
using com.priravo.room.message;

public class ChatLocalData {

	public static ChatLocalData instance = new ChatLocalData();



	/// <summary>
	/// Defaults until VoiceChat.startToConnect copies the server's ip and port in.
	/// </summary>
	private string m_ip	= "127.0.0.1";
	public string ip{
		set{
			m_ip = value;
		}
		get{
			return m_ip;
		}
	}

	private int m_port = 9998;
	public int port{
		set{
			m_port = value;
		}
		get{
			return m_port;
		}
	}

	public string token = string.Empty;

	public string username = string.Empty;
	public string password = string.Empty;
	public bool remenberPassword = true;

	public int roomID;
	public int serverID;
	public int seatIndex;
	
	public int userID;
	
	private MsgVoiceChatInit voiceMsg;
	

	private ArrayList voiceArr = new ArrayList();
	public void addVoice(MsgChatVoiceData msg){
		lock(voiceArr){
			voiceArr.Add(msg);
		}
	}
	public MsgChatVoiceData getFirstVoice(){
		lock(voiceArr){
			if(voiceArr.Count<=0){ return null; }
			return voiceArr[0] as MsgChatVoiceData;
		}
	}
	public void removeFirst(){
		lock(voiceArr){
			if(voiceArr.Count<=0){return ;}
		    voiceArr.RemoveAt(0);
		}
	}
	
	/// <summary>
	/// The message is stored before dispatching, so VoiceChat.checkServer and later getVoiceChat
	/// calls see the same data.
	/// </summary>
	public void setVoiceChat(MsgVoiceChatInit msg){
		voiceMsg = msg;
		VoiceChatEventCenter.instance.dispatchOnVoiceServerChange(voiceMsg);
	}
	public MsgVoiceChatInit getVoiceChat(){
		return voiceMsg;
	}
	public void clearInitData(){
		voiceMsg = null;
		voiceArr.Clear();
	}
}
