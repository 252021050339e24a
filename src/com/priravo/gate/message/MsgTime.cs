/*
 * Message with protocol code 30. read takes a single double into time. write adds no payload and
 * returns the buffer's bytes as they stand.
 */
namespace com.priravo.gate.message
{
    using com.priravo.net;

    public class MsgTime : AbstratMessage
    {
        public double time;

        public MsgTime()
        {
            base.protocalCode = 30;
        }

        public override void read(ByteBufferV0 buf)
        {
            this.time = buf.ReadDouble();
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            return buf.ToArray();
        }
    }
}
