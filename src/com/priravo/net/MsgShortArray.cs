/*
 * Message with one short array written with an int count prefix. The code-only constructor is for
 * incoming data that read fills in.
 */
namespace com.priravo.net
{
    public class MsgShortArray : AbstratMessage
    {
        private short[] value;

        public MsgShortArray(short msgCode)
        {
            protocalCode = msgCode;
        }

        public MsgShortArray(short msgCode, short[] value)
        {
            protocalCode = msgCode;
            this.value = value;
        }

        public short[] getValue()
        {
            return value;
        }

        public override void read(ByteBufferV0 buf)
        {
            // A count of 0 or less reads back as null, and a null array is written as count 0.
            value = readShortArray(buf);
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            writeArray(value, buf);
            return buf.ToArray();
        }
    }

}
