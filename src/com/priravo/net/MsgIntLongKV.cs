/*
 * Message with an int followed by a long, for simple key-value style requests. The code-only
 * constructor is for incoming data that read fills in.
 */
namespace com.priravo.net
{
    /// <summary>
    /// 一个Msg2Int消息，用于一些简单的操作
    /// </summary>
    public class MsgIntLongKV : AbstratMessage
    {
        private int value;

        private long value2;

        public MsgIntLongKV(short msgCode)
        {
            protocalCode = msgCode;
        }

        public MsgIntLongKV(short msgCode, int value, long value2)
        {
            protocalCode = msgCode;
            this.value = value;
            this.value2= value2;
        }

        public int getValue()
        {
            return value;
        }

        public long getValue2()
        {
            return value2;
        }

        public override void read(ByteBufferV0 buf)
        {
            value = buf.ReadInt();
            // Read in write's order, int then long; swapping them would misread every byte after
            // the int.
            value2 = buf.ReadLong();
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteInt(value);
            buf.WriteLong(value2);

            // Returns the buffer contents through ToArray after both fields are appended.
            return buf.ToArray();
        }
    }
}
