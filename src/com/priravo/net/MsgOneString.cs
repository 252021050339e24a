/*
 * Message with one string sent as a UTF-8 byte count followed by the bytes. The code-only
 * constructor is for incoming data that read fills in.
 */
namespace com.priravo.net
{
    public class MsgOneString : AbstratMessage
    {
        private string value;

        public MsgOneString(short msgCode)
        {
            protocalCode = msgCode;
        }

        public MsgOneString(short msgCode, string value)
        {
            protocalCode = msgCode;
            this.value = value;
        }

        public string getValue()
        {
            return value;
        }

        public override void read(ByteBufferV0 buf)
        {
            value = readString(buf);
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            // value must be set before writing, because a null string makes writeString throw.
            writeString(value, buf);
            return buf.ToArray();
        }
    }
}
