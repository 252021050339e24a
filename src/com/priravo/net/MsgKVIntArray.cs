/*
 * Message with an int key followed by a count-prefixed int array. The code-only constructor is for
 * incoming data that read fills in.
 */
namespace com.priravo.net
{
    public class MsgKVIntArray : AbstratMessage
    {
        private int key;
        private int[] value;

        public MsgKVIntArray(short msgCode)
        {
            protocalCode = msgCode;
        }

        public MsgKVIntArray(short msgCode, int key, int[] value)
        {
            protocalCode = msgCode;
            this.key = key;
            this.value = value;
        }

        public int getKey()
        {
            return key;
        }

        public int[] getValue()
        {
            return value;
        }

        public override void read(ByteBufferV0 buf)
        {
            key = buf.ReadInt();
            // An empty or null array reads back as null, because the count-0 rule of readIntArray
            // applies.
            value = readIntArray(buf);
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteInt(key);
            writeArray(value, buf);
            return buf.ToArray();
        }
    }
}
