/*
 * Message with a single int, the simplest typed payload. The code-only constructor is for incoming
 * data that read fills in.
 */
namespace com.priravo.net
{
    /// <summary>
    /// 基础类型消息
    /// </summary>
    public class MsgOneInt : AbstratMessage
    {
        private int value;

        public MsgOneInt(short msgCode)
        {
            protocalCode = msgCode;
        }

        public MsgOneInt(short msgCode, int value)
        {
            protocalCode = msgCode;
            this.value = value;
        }

        public int getValue()
        {
            return value;
        }

        public override void read(ByteBufferV0 buf)
        {
            value = buf.ReadInt();
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            // Appends the int and returns the buffer contents through ToArray.
            buf.WriteInt(value);
            return buf.ToArray();
        }
    }
}
