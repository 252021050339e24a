/*
 * Outgoing-only request to join a voice room: under CHAT_ENTER_TABLE it writes the room id and
 * then the server id as ints.
 */
using com.priravo.net;


public class MsgChatEnterRoom : OnlyWriteMessage
{
	private int m_roomid;
	private int m_serverId;
	public MsgChatEnterRoom(int roomid, int serverId){
		this.protocalCode = GameProtocalCode.CHAT_ENTER_TABLE;
		this.m_roomid = roomid;
		this.m_serverId = serverId;
	}
	public override byte[] write(ByteBufferV0 buf)
	{
		buf.WriteInt(m_roomid);
		buf.WriteInt(m_serverId);
		return buf.ToArray();
	}

}
