/*
 * Message that carries only a protocol code and no body. read consumes nothing, and write returns
 * the buffer contents without adding anything.
 */
namespace com.priravo.net
{
    public class EmptyMessage : AbstratMessage
    {
        public EmptyMessage(short msgCode)
        {
            protocalCode = msgCode;
        }

        public override void read(ByteBufferV0 buf)
        {
            //nothing
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            return buf.ToArray();
        }
    }
}
