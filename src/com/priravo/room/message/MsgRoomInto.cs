/*
 * Room entry message with protocol code 210, used in both directions with different layouts. write
 * sends the room ID, the seat index and the password string. read takes back only the room ID and
 * a user ID, storing the latter in userID. The five constructors differ only in which of seatIndex
 * and password they set.
 */
namespace com.priravo.room.message
{
    using com.priravo.net;

    public class MsgRoomInto : AbstratMessage
    {
        public int roomID;
        /// <summary>
        /// Stays -1 unless a seat is passed to the constructor, and write sends it as it is.
        /// </summary>
        private int seatIndex = -1;
        private string password = string.Empty;
        public int userID;

        public MsgRoomInto()
        {
            base.protocalCode = 210;
        }

        public MsgRoomInto(int roomID)
        {
            this.roomID = roomID;
            base.protocalCode = 210;
        }

        public MsgRoomInto(int roomID, int seatIndex)
        {
            this.roomID = roomID;
            this.seatIndex = seatIndex;
            base.protocalCode = 210;
        }

        public MsgRoomInto(int roomID, string password)
        {
            this.roomID = roomID;
            this.password = password;
            base.protocalCode = 210;
        }

        public MsgRoomInto(int roomID, int seatIndex, string password)
        {
            this.roomID = roomID;
            this.seatIndex = seatIndex;
            this.password = password;
            base.protocalCode = 210;
        }

        public override void read(ByteBufferV0 buf)
        {
            this.roomID = buf.ReadInt();
            // read overwrites roomID with the incoming value and leaves seatIndex and password
            // untouched.
            this.userID = buf.ReadInt();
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
