/*
 * Message with three ints, written and read in the order value, value2, value3. The code-only
 * constructor is for incoming messages that read fills in.
 */
namespace com.priravo.net
{
    public class Msg3Int : AbstratMessage
    {
        private int value;

        private int value2;

        private int value3;

        public Msg3Int(short msgCode)
        {
            protocalCode = msgCode;
        }

        public Msg3Int(short msgCode, int value, int value2, int value3)
        {
            protocalCode = msgCode;
            this.value = value;
            this.value2 = value2;
            this.value3 = value3;
        }

        public int getValue()
        {
            return value;
        }

        public int getValue2()
        {
            return value2;
        }

        public int getValue3()
        {
            return value3;
        }

        /// <summary>
        /// The read order must match write, or the fields are swapped.
        /// </summary>
        public override void read(ByteBufferV0 buf)
        {
            value = buf.ReadInt();
            value2 = buf.ReadInt();
            value3 = buf.ReadInt();
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteInt(value);
            buf.WriteInt(value2);
            buf.WriteInt(value3);
            // Returns the buffer contents through ToArray after the three fields are appended.
            return buf.ToArray();
        }
    }
}
