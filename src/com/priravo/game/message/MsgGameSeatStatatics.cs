/*
 * Decodes per-seat statistics for a room, protocol code 602, into private fields read through
 * getters.
 */
using com.priravo.utils;
using com.priravo.net;

namespace com.priravo.game.message
{
    public class MsgGameSeatStatatics : OnlyReadMessage
    {
        private int seatIndex;
        private int roomID;
        private int[] data;
        public MsgGameSeatStatatics() : base()
        {
            this.protocalCode = 602;
        }
        public int getSeatIndex()
        {
            return this.seatIndex;
        }
        public int getRoomID()
        {
            return this.roomID;
        }
        public int[] getData()
        {
            // Returns the decoded array itself, so changes made by a caller show in this message.
            return this.data;
        }
        public override void read(ByteBufferV0 buf)
        {
            // roomID is read before seatIndex, then an int array decoded by the base readIntArray.
            this.roomID = buf.ReadInt();
            this.seatIndex = buf.ReadInt();
            this.data = base.readIntArray(buf);
        }
    }
}
