/*
 * Message with a single long. The code-only constructor is for incoming data that read fills in.
 */
namespace com.priravo.net
{
    public class MsgOneLong : AbstratMessage
    {
        private long value;

        public MsgOneLong(short msgCode)
        {
            protocalCode = msgCode;
        }

        public MsgOneLong(short msgCode, long value)
        {
            protocalCode = msgCode;
            this.value = value;
        }

        public long getValue()
        {
            return value;
        }

        public override void read(ByteBufferV0 buf)
        {
            value = buf.ReadLong();
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            // Appends the long and returns the buffer contents through ToArray.
            buf.WriteLong(value);
            return buf.ToArray();
        }
    }
}
