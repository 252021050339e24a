/*
 * Message with a single float. The code-only constructor is for incoming data that read fills in.
 */
namespace com.priravo.net
{
    public class MsgOneFloat : AbstratMessage
    {
        private float value;

        public MsgOneFloat(short msgCode)
        {
            protocalCode = msgCode;
        }

        public MsgOneFloat(short msgCode, float value)
        {
            protocalCode = msgCode;
            this.value = value;
        }

        public float getValue()
        {
            return value;
        }

        public override void read(ByteBufferV0 buf)
        {
            value = buf.ReadFloat();
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            // Appends the float and returns the buffer contents through ToArray.
            buf.WriteFloat(value);
            return buf.ToArray();
        }
    }
}
