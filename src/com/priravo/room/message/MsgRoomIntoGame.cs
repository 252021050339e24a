/*
 * Outgoing message with protocol code 0xd1 (209) and the same write layout as MsgRoomInto: room
 * ID, seat index, then password string. The seat index is -1 unless one is given. This class
 * defines only write, so it has no read of its own for a reply.
 */
namespace com.priravo.room.message
{
    using com.priravo.net;

    public class MsgRoomIntoGame : OnlyWriteMessage
    {
        public int roomID;
        private int seatIndex = -1;
        private string password = string.Empty;

        /// <summary>
        /// The parameterless form leaves roomID at 0, and write will send that value.
        /// </summary>
        public MsgRoomIntoGame()
        {
            base.protocalCode = 0xd1;
        }

        public MsgRoomIntoGame(int roomID)
        {
            this.roomID = roomID;
            base.protocalCode = 0xd1;
        }

        public MsgRoomIntoGame(int roomID, int seatIndex)
        {
            this.roomID = roomID;
            this.seatIndex = seatIndex;
            base.protocalCode = 0xd1;
        }

        public MsgRoomIntoGame(int roomID, string password)
        {
            this.roomID = roomID;
            this.password = password;
            base.protocalCode = 0xd1;
        }

        public MsgRoomIntoGame(int roomID, int seatIndex, string password)
        {
            this.roomID = roomID;
            this.seatIndex = seatIndex;
            this.password = password;
            base.protocalCode = 0xd1;
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteInt(this.roomID);
            buf.WriteInt(this.seatIndex);
            base.writeString(this.password, buf);
            return buf.ToArray();
        }
    }
}
