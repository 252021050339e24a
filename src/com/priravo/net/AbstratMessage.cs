/*
 * Base for network messages. Each message carries a protocol code and serializes its fields with
 * write and read on a ByteBufferV0. The helpers fix the wire layout: a string is an int byte count
 * followed by UTF-8 bytes, and an array is an int element count followed by its elements. A null
 * array is written as count 0. On reading, an array count of 0 or less yields null. checkLength
 * rejects a negative count, or one needing more bytes than remain, before anything is allocated.
 */
namespace com.priravo.net
{
    public abstract class AbstratMessage
    {
        /// <summary>
        /// Set by each subclass constructor and read back through getProtocolCode.
        /// </summary>
        protected short protocalCode;

        /// <summary>
        /// 写入一个发送缓冲区，并且返回这个缓冲区的bytes
        /// </summary>
        public abstract byte[] write(ByteBufferV0 buf);
        /// <summary>
        /// 从一个接受缓冲区中读取数据
        /// </summary>
        public abstract void read(ByteBufferV0 buf);

        //真正发送数据的时候 使用这个缓冲区
        public static readonly ByteBufferV0 byteBuffer = ByteBufferV0.Allocate(1024);


        public short getProtocolCode()
        {
            return protocalCode;
        }


        //============================================硬性规定的数据解析方式======================================

        //根据输入缓冲区读取一个字符串
        public string readString(ByteBufferV0 buf)
        {
            // The prefix counts UTF-8 bytes, not characters.
            int nb = buf.ReadInt();
            // A count of 5 with only 3 readable bytes throws before any allocation. A count of 0
            // passes and decodes no bytes.
            checkLength(buf, nb, 1);
            byte[] bytes = new byte[nb];

            buf.ReadBytes(bytes, 0, nb);
            return System.Text.Encoding.UTF8.GetString(bytes);
        }

        //将一个输出缓冲区写入字符串
        public void writeString(string str,ByteBufferV0 buf)
        {
            // str must not be null, because Encoding.GetBytes throws on a null string.
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);
            buf.WriteInt(bytes.Length);
            buf.WriteBytes(bytes);
        }

        //根据输入缓冲区读取一个Int数组
        public int[] readIntArray(ByteBufferV0 buf)
        {
            int length = buf.ReadInt();
            // Both 0 and negative counts return null without reaching checkLength, so an empty
            // array and a null array both arrive as null.
            if (length > 0)
            {
                // Four bytes per int: a count of 3 needs at least 12 readable bytes.
                checkLength(buf, length, 4);
                int[] value = new int[length];
                for (int i = 0; i < length; i++)
                {
                    value[i] = buf.ReadInt();
                }
                return value;
            }
            else { return null; }
        }
        //根据输入缓冲区读取一个short数组
        public short[] readShortArray(ByteBufferV0 buf)
        {
            int length = buf.ReadInt();
            if (length > 0)
            {
                // Two bytes per short: a count of 3 needs at least 6 readable bytes.
                checkLength(buf, length, 2);
                short[] value = new short[length];
                for (int i = 0; i < length; i++)
                {
                    value[i] = buf.ReadShort();
                }
                return value;
            }
            else { return null; }
        }

        //根据输入缓冲区读取一个byte[]数组
        public byte[] readBytes(ByteBufferV0 buf)
        {
            int length = buf.ReadInt();
            if (length > 0)
            {
                checkLength(buf, length, 1);
                byte[] value = new byte[length];
                buf.ReadBytes(value, 0, length);
                return value;
            }
            else { return null; }
        }

        //长度必须不为负，且不超过缓冲区中剩余的数据
        private static void checkLength(ByteBufferV0 buf, int count, int elementSize)
        {
            // The product is taken as long so large counts cannot wrap. For example, 600,000,000 ×
            // 4 is 2.4 billion, which is above int's maximum and would wrap negative in int
            // arithmetic.
            if (count < 0 || (long)count * elementSize > buf.ReadableBytes())
            {
                throw new System.ArgumentOutOfRangeException("count");
            }
        }


        //将一个输出缓冲区写入Int数组
        public void writeArray(int[] arr, ByteBufferV0 buf)
        {
            // A null array is written as count 0, which the readers turn back into null.
            if (arr == null)
            {
                buf.WriteInt(0);
                return;
            }
            
            buf.WriteInt(arr.Length);
            for (int i = 0, n = arr.Length; i < n; i++)
            {
                buf.WriteInt(arr[i]);
            }
        }
        //将一个输出缓冲区写入short数组
        public void writeArray(short[] arr, ByteBufferV0 buf)
        {
            if (arr == null)
            {
                buf.WriteInt(0);
                return;
            }

            buf.WriteInt(arr.Length);
            for (int i = 0, n = arr.Length; i < n; i++)
            {
                buf.WriteShort(arr[i]);
            }
        }
        //将一个输出缓冲区写入byte[]
        public void writeArray(byte[] arr, ByteBufferV0 buf)
        {
            if (arr == null)
            {
                buf.WriteInt(0);
                return;
            }

            buf.WriteInt(arr.Length);
            // Raw bytes follow the count directly, with no per-element framing.
            buf.WriteBytes(arr);
        }
    }
}
