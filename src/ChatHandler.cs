/*
 * Decodes each inbound chat-socket message by its short protocol code and routes it. Voice clips
 * go straight into the ChatLocalData queue from the network thread. Login success and room entry
 * are raised on VoiceChatEventCenter through LoomRun.QueueOnMainThread, so subscribers run on
 * Unity's main thread. Other codes are read and logged, or ignored, and unknown codes are logged
 * as missed.
 */
using com.priravo.net;
using com.priravo.net.message;
using com.priravo.gate.user.message;
using com.priravo.gate.message;
using UnityEngine;
public class ChatHandler : ChannelHandleContext {

	public ChatHandler() {
	}

    public override void decode(ChannelHandleContext ctx, ByteBufferV0 inBuff, short code) {
		switch (code) {
			case GameProtocalCode.CHAT_VOICE_DATA:
			MsgChatVoiceData msg = new MsgChatVoiceData();
			msg.read(inBuff);

			LoomRun.QueueOnMainThread(()=>{
				GLog.log("VC Size:"+msg.getTimelength().ToString());	
			});
			// Queued here on the receiving thread rather than on the main thread; ChatLocalData
			// locks its list, and VoiceChat.Update drains it in arrival order.
			ChatLocalData.instance.addVoice(msg);
			break;

			case GameProtocalCode.CHAT_ENTER_TABLE:
			break;
			case GameProtocalCode.NOTIFY_LOGIN_SUCCESS:
			LoomRun.QueueOnMainThread(()=>{
				
			});
			return;
			case GameProtocalCode.TEST:
			com.priravo.net.message.MsgTest mTest = new com.priravo.net.message.MsgTest();
			mTest.read(inBuff);
			
			LoomRun.QueueOnMainThread(()=>{
				GLog.log("[userID:]"+mTest.userID+ " testIndex:"+mTest.testIndex);
			});
			return;
			case GameProtocalCode.USER_INFO:
			MsgUserInfo userInfoMsg = new MsgUserInfo();
			userInfoMsg.read(inBuff);
			break;
			case GameProtocalCode.USER_TOKEN_TIMEOUT:
			return;
			case GameProtocalCode.USER_LOGIN_BY_TOKEN:
			MsgTokenLogin msgLogin = new MsgTokenLogin();
			msgLogin.read(inBuff);
			break;
			case GameProtocalCode.USER_LOGIN_INFO:
			MsgLoginInfo msgInfo = new MsgLoginInfo();
			msgInfo.read(inBuff);
			break;
			case GameProtocalCode.LOGIN_SUCCESS:
			MsgLogin ml = new MsgLogin();
			ml.read(inBuff);
			
			LoomRun.QueueOnMainThread(()=>{
				// Raised on the main thread; VoiceChat.onLogin answers by storing the user id and
				// requesting entry to the room saved in ChatLocalData.
				VoiceChatEventCenter.instance.dispatchOnLogin(ml);
			});	
			GLog.log("voiceChat login userID:"+ml.userID+" "+ml.name);
			break;
			
			case GameProtocalCode.ROOM_INFO:
			com.priravo.room.message.MsgRoomInfo msgRoomInfo = new com.priravo.room.message.MsgRoomInfo();
			msgRoomInfo.read(inBuff);
			
			GLog.log("voiceChat RoomName:"+ msgRoomInfo.name +"RoomInfo:"+ msgRoomInfo.info+" max:"+msgRoomInfo.maxPlayerNum+" playerNum:"+msgRoomInfo.playerNum);
			break;
			
			case GameProtocalCode.TABLE_INFO:
			com.priravo.room.message.MsgTableInfo msgTbInfo = new com.priravo.room.message.MsgTableInfo();
			msgTbInfo.read(inBuff);
			
			GLog.log("voiceChat TABLE_INFO:" + msgTbInfo.name);
			break;
			
			case GameProtocalCode.ROOM_INTO:
			com.priravo.room.message.MsgRoomInto roomInto = new com.priravo.room.message.MsgRoomInto();
			roomInto.read(inBuff);
			LoomRun.QueueOnMainThread(()=>{
				// roomID is passed as both the new and the old room; VoiceChat.onChangeRoom only
				// compares userID with its own to turn playback on.
				VoiceChatEventCenter.instance.dispatchOnChangeRoom(roomInto.roomID,roomInto.userID,roomInto.roomID);
			});
			GLog.log("voiceChat ROOM_INTO:"+ roomInto.roomID);
			break;
			
			default :
			GLog.log("chat miss protocol code:" + code);
			break;
		}
			
	}
}
