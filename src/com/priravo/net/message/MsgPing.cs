/*
 * Heartbeat message with protocol code 1 and no body: read consumes nothing and write returns the
 * buffer's contents unchanged.
 */
using com.priravo.gate;
namespace com.priravo.net.message
{
    /// <summary>
    /// 心跳包 - 保持心跳
    /// </summary>
    public class MsgPing:AbstratMessage
    {
        public MsgPing():base()
        {
            protocalCode = 1;
        }

        public override void  read(ByteBufferV0 buf)
        {
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            return buf.ToArray();
        }
    }
}
