namespace com.priravo.room.message
{
    using com.priravo.net;

    /// <summary>
    /// Incoming protocol 221, a typed chat line from a seat.
    /// </summary>
    public class MsgTableChatText : OnlyReadMessage
    {
        public int seatIndex;
        public string msg;

        public MsgTableChatText()
        {
            base.protocalCode = GameProtocolCode.TABLE_CHAT_TEXT;
        }

        public override void read(ByteBufferV0 buf)
        {
            this.seatIndex = buf.ReadInt();
            this.msg = base.readString(buf);
        }
    }
}
