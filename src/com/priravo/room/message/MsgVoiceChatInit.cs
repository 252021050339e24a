namespace com.priravo.room.message
{
    using com.priravo.net;

    /// <summary>
    /// Incoming protocol 225: whether the table has voice chat, and the voice server to join.
    /// </summary>
    public class MsgVoiceChatInit : OnlyReadMessage
    {
        public bool voiceAble;
        public string ip;
        public int port;
        public int roomID;
        public int serverID;
        public int seatIndex;

        public MsgVoiceChatInit()
        {
            base.protocalCode = GameProtocolCode.VOICE_CHAT_INIT;
        }

        public override void read(ByteBufferV0 buf)
        {
            this.voiceAble = buf.ReadByte() == 1;
            this.ip = base.readString(buf);
            this.port = buf.ReadInt();
            this.roomID = buf.ReadInt();
            this.serverID = buf.ReadInt();
            this.seatIndex = buf.ReadInt();
        }
    }
}
