namespace com.priravo.room.message
{
    using com.priravo.net;

    /// <summary>
    /// Protocol 220, a chat phrase by its code. Sent: the code. Received: who said it, in which
    /// kind of room, and the code.
    /// </summary>
    public class MsgTableChatCode : AbstratMessage
    {
        public int seatIndex;
        public short roomType;
        public short code;

        public MsgTableChatCode()
        {
            base.protocalCode = GameProtocolCode.TABLE_CHAT_CODE;
        }

        public MsgTableChatCode(short code) : this()
        {
            this.code = code;
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteShort(code);
            return buf.ToArray();
        }

        public override void read(ByteBufferV0 buf)
        {
            this.seatIndex = buf.ReadInt();
            this.roomType = buf.ReadShort();
            this.code = buf.ReadShort();
        }
    }
}
