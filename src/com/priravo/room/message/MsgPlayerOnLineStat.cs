namespace com.priravo.room.message
{
    using com.priravo.net;

    /// <summary>
    /// Incoming message with protocol code 300 holding a user ID int followed by one raw state
    /// byte, which is kept unconverted in stat.
    /// </summary>
    public class MsgPlayerOnLineStat : OnlyReadMessage
    {
        public int userID;
        public byte stat;

        public MsgPlayerOnLineStat()
        {
            base.protocalCode = 300;
        }

        public override void read(ByteBufferV0 buf)
        {
            this.userID = buf.ReadInt();
            this.stat = buf.ReadByte();
        }
    }
}
