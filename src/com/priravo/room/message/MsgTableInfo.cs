namespace com.priravo.room.message
{
    using com.priravo.net;

    /// <summary>
    /// Incoming protocol 202: a table is a room with seats. seatArray holds the user id on each
    /// seat, 0 for an empty one.
    /// </summary>
    public class MsgTableInfo : MsgRoomInfo
    {
        public int[] seatArray;

        public MsgTableInfo()
        {
            base.protocalCode = GameProtocolCode.TABLE_INFO;
        }

        public override void read(ByteBufferV0 buf)
        {
            base.read(buf);
            this.seatArray = base.readIntArray(buf);
        }
    }
}
