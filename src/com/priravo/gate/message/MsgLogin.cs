/*
 * Incoming-only message with protocol code 10. read parses in a fixed order: user ID int, name
 * string, login mode byte, room ID int.
 */
namespace com.priravo.gate.message
{
    using com.priravo.net;

    public class MsgLogin : OnlyReadMessage
    {
        public int userID;
        public string name;
        public byte loginMode;
        public int roomID;

        public MsgLogin()
        {
            base.protocalCode = 10;
        }

        public override void read(ByteBufferV0 buf)
        {
            this.userID = buf.ReadInt();
            this.name = base.readString(buf);
            this.loginMode = buf.ReadByte();
            this.roomID = buf.ReadInt();
        }
    }
}
