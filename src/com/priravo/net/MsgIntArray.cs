/*
 * Message with one int array written with a count prefix. The code-only constructor is for
 * incoming data that read fills in.
 */
namespace com.priravo.net
{
    public class MsgIntArray : AbstratMessage
    {
        private int[] value;

        public MsgIntArray(short msgCode)
        {
            protocalCode = msgCode;
        }

        public MsgIntArray(short msgCode, int[] value)
        {
            protocalCode = msgCode;
            this.value = value;
        }

        public int[] getValue()
        {
            return value;
        }

        public override void read(ByteBufferV0 buf)
        {
            // A count of 0 or less reads back as null, and a null value is written as count 0, so
            // empty arrays arrive as null.
            value = readIntArray(buf);
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            writeArray(value, buf);
            return buf.ToArray();
        }
    }

}
