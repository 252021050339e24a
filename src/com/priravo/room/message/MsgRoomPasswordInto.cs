/*
 * Outgoing message with protocol code 0xd4 (212) carrying a room ID int and a password string.
 * Both come from the constructor, and nothing here changes them afterwards.
 */
namespace com.priravo.room.message
{
    using com.priravo.net;

    public class MsgRoomPasswordInto : OnlyWriteMessage
    {
        private int roomID;
        private string password;

        public MsgRoomPasswordInto(int roomID, string password)
        {
            base.protocalCode = 0xd4;
            this.roomID = roomID;
            this.password = password;
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteInt(this.roomID);
            base.writeString(this.password, buf);
            return buf.ToArray();
        }
    }
}
