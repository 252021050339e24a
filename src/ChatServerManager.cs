/*
 * Drives the voice socket for VoiceChat. It listens for connection states and sends the token
 * login once connected. On disconnect or timeout it either asks the user or goes straight to
 * reconnecting through VoiceChat.exitRoom and waitVoiceDataInitToConn. It also wraps the outgoing
 * room, voice and close messages. vc must be set before a disconnect arrives; VoiceChat.Start sets
 * it.
 */
using UnityEngine;
using com.priravo.net;
using com.priravo.net.message;
using com.priravo.gps;
using com.priravo.gate.message;

public class ChatServerManager{
	

	private void onNetStat(ChannelHandleContext ctx,int stat){
		// States after a manual close are ignored, so disconnect() does not start the reconnect
		// path.
		if(ChatSocket.instance.isManualClose()){return ;}
		
		if(stat==3){
			//Disconnected
			onDisConn();
		}else if(stat==4){
			//ConnectTimeOut
			onDisConn();
		}else if(stat==2){ 
			//Connected
			LoomRun.QueueOnMainThread(()=>{
				ChatSocket.instance.send(new MsgTokenLogin(ChatLocalData.instance.token,(byte)0));
			});
		}
	}
	public VoiceChat vc;

	private void onDisConn(){
		if(vc.AlertDisConn){
			Alert.alert("voice "+GlobalLgConfig.ALERT_SOKET_CLOSED_RETRY,onReconnectAlert);
		}else{
			onReconnectAlert(Alert.YES);
		}

	}
	private void onReconnectAlert(int k)
	{
		if (k == Alert.YES) {
			if(!ChatSocket.instance.isConnected){

				if(vc != null){
					vc.exitRoom();
					vc.waitVoiceDataInitToConn();
				}


			}else{
				Alert.alert("voice "+GlobalLgConfig.ALERT_WEB_NET_NO_CONNECT);
			}
			
		} else {
			if(!ChatSocket.instance.isConnected){
				Alert.alert("voice "+GlobalLgConfig.ALERT_WEB_NET_NO_CONNECT);
			}			
		}
	}
	public bool connectChatSocket(){
		string ip = ChatLocalData.instance.ip;
		int port = ChatLocalData.instance.port;
		// Returns true once the connect is queued, not once it succeeds; an empty ip or port 0
		// returns false and queues nothing.
		if(ip!=null && ip!=string.Empty&&port!= 0)
		{
			LoomRun.QueueOnMainThread(()=>{
				ChatSocket.instance.connect(ip,port);
			});
			return true;
		}
		return false;
	}

	public ChatServerManager(){
		ChatNetEventCenter.instance.onNetStatChange += onNetStat;
	}
	public void enterRoom(int roomId,int serverId){
		LoomRun.QueueOnMainThread(()=>{
			ChatSocket.instance.send(new MsgChatEnterRoom(roomId,serverId));
		});
	}
	public void exitRoom(){
		ChatSocket.instance.send(new EmptyMessage(GameProtocalCode.CHAT_EXIT));
	}
	public void sendVoice(byte[] voice,float timeLength,int seatIndex){
		ChatSocket.instance.send(new MsgChatVoiceData(voice,timeLength,seatIndex));
	}
	
	public void disconnect(){
		// The close message goes out first, while the socket is still open.
		ChatSocket.instance.send(new EmptyMessage(GameProtocalCode.CLOSE_CLIENT_SOKET_CONNECT));
		ChatSocket.instance.close();
	}

}
