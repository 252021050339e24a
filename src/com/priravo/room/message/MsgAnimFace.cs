/*
 * Two-way message with protocol code 0xdf (223) that carries a sender seat index, a target seat
 * index and a face ID as three ints. read and write use the same order, so a message that is
 * written and read back keeps its values. The parameterless constructor is the one used for
 * reading.
 */
namespace com.priravo.room.message
{
    using com.priravo.net;

    public class MsgAnimFace : AbstratMessage
    {
        public int fromSeatIndex;
        public int targetSeatIndex;
        public int faceId;

        public MsgAnimFace()
        {
            base.protocalCode = 0xdf;
        }

        public MsgAnimFace(int from, int target, int face)
        {
            this.fromSeatIndex = from;
            this.targetSeatIndex = target;
            this.faceId = face;
            base.protocalCode = 0xdf;
        }

        public override void read(ByteBufferV0 inBuff)
        {
            this.fromSeatIndex = inBuff.ReadInt();
            this.targetSeatIndex = inBuff.ReadInt();
            this.faceId = inBuff.ReadInt();
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteInt(this.fromSeatIndex);
            buf.WriteInt(this.targetSeatIndex);
            buf.WriteInt(this.faceId);
            return buf.ToArray();
        }
    }
}
