/*
 * Voice clip message used in both directions under CHAT_VOICE_DATA. Sending writes length, seat,
 * then the byte array. Reading expects player id, seat, length, then the bytes. A clip built
 * locally has no player id until setPlayerId is called, which VoiceChat.sendVoice does with 0.
 */
using com.priravo.net;

public class MsgChatVoiceData : AbstratMessage
{
	private int playerId;
	private int seatIndex;
	private float timeLength;
	private byte[] voiceData;

	public MsgChatVoiceData(){
		this.protocalCode = GameProtocalCode.CHAT_VOICE_DATA;
	}
	public MsgChatVoiceData(byte[] bytes,float tl,int seatIdx){
		this.protocalCode = GameProtocalCode.CHAT_VOICE_DATA;
		voiceData = bytes;
		timeLength = tl;
		seatIndex = seatIdx;
	}
	public override void read(ByteBufferV0 buf){
		playerId = buf.ReadInt();
		seatIndex = buf.ReadInt();
		timeLength = buf.ReadFloat();
		voiceData = readBytes(buf);
	}
	public override byte[] write(ByteBufferV0 buf){
		buf.WriteFloat(timeLength);
		buf.WriteInt(seatIndex);
		writeArray(voiceData, buf);
		return buf.ToArray();
	}

	public byte[] getData(){return voiceData;}
	public int getPlayerId(){return playerId;}
	public void setPlayerId(int id){playerId = id;}
	public float getTimelength(){return timeLength;}
	public int getSeatIndex(){return seatIndex;}
}
