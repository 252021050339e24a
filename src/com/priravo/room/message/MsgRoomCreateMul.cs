/*
 * Room creation variant with protocol code 0xcf (207). It writes roomID first and then the whole
 * MsgRoomCreate payload, so the receiver sees one extra leading int.
 */
namespace com.priravo.room.message
{
    using com.priravo.net;

    public class MsgRoomCreateMul : MsgRoomCreate
    {
        private int roomID;

        public MsgRoomCreateMul(int roomID, int id, string name, string info, string password, int roundTotal, int[] gameRule, bool autoInto) : base(id, name, info, password, roundTotal, gameRule, autoInto)
        {
            base.protocalCode = 0xcf;
            this.roomID = roomID;
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteInt(this.roomID);
            return base.write(buf);
        }
    }
}
