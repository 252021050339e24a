namespace com.priravo.room.message
{
    using com.priravo.net;

    /// <summary>
    /// Incoming message with protocol code 310: a user ID followed by a byte. addMode is true only
    /// when that byte is 1.
    /// </summary>
    public class MsgPlayerAddRemove : OnlyReadMessage
    {
        public int userID;
        public bool addMode;

        public MsgPlayerAddRemove()
        {
            base.protocalCode = 310;
        }

        public override void read(ByteBufferV0 buf)
        {
            this.userID = buf.ReadInt();
            this.addMode = buf.ReadByte() == 1;
        }
    }
}
