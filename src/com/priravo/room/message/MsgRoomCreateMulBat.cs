/*
 * Adds a count in front of the payload. The layout is num, then roomID from MsgRoomCreateMul, then
 * the MsgRoomCreate fields. The constructors run base first, so 0xd0, then 0xcf, then 0xcd (205)
 * is assigned, and 0xcd is the code that remains.
 */
namespace com.priravo.room.message
{
    using com.priravo.net;

    public class MsgRoomCreateMulBat : MsgRoomCreateMul
    {
        private int num;

        public MsgRoomCreateMulBat(int num, int roomID, int id, string name, string info, string password, int roundTotal, int[] gameRule, bool autoInto) : base(roomID, id, name, info, password, roundTotal, gameRule, autoInto)
        {
            base.protocalCode = 0xcd;
            this.num = num;
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteInt(this.num);
            return base.write(buf);
        }
    }
}
