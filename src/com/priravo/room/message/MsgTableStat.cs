namespace com.priravo.room.message
{
    using com.priravo.net;

    /// <summary>
    /// Incoming protocol 204: who sits where at a table and who is ready (bit i for seat i).
    /// </summary>
    public class MsgTableStat : OnlyReadMessage
    {
        private int roomID;
        private int[] seatArray;
        private int readyStat;

        public MsgTableStat()
        {
            base.protocalCode = GameProtocolCode.TABLE_STAT;
        }

        public int getRoomID()
        {
            return this.roomID;
        }

        public int[] getSeatArray()
        {
            return this.seatArray;
        }

        public int getReadyStat()
        {
            return this.readyStat;
        }

        public override void read(ByteBufferV0 inBuff)
        {
            this.roomID = inBuff.ReadInt();
            this.seatArray = base.readIntArray(inBuff);
            this.readyStat = inBuff.ReadInt();
        }
    }
}
