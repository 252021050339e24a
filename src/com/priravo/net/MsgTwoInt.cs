/*
 * Message with two ints, written and read in the order value, value2. The code-only constructor is
 * for incoming data that read fills in.
 */
namespace com.priravo.net
{
    /// <summary>
    /// 一个Msg2Int消息，用于一些简单的操作
    /// </summary>
    public class MsgTwoInt : AbstratMessage
    {
        private int value;

        private int value2;

        public MsgTwoInt(short msgCode)
        {
            protocalCode = msgCode;
        }

        public MsgTwoInt(short msgCode, int value, int value2)
        {
            protocalCode = msgCode;
            this.value = value;
            this.value2 = value2;
        }

        public int getValue()
        {
            return value;
        }

        public int getValue2()
        {
            return value2;
        }

        public override void read(ByteBufferV0 buf)
        {
            value = buf.ReadInt();
            // The read order must match write.
            value2 = buf.ReadInt();
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteInt(value);
            buf.WriteInt(value2);

            // Returns the buffer contents through ToArray after both ints are appended.
            return buf.ToArray();
        }
    }
}
