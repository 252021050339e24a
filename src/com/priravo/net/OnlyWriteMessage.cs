/*
 * Base for messages that are only encoded: subclasses supply write, and read always throws
 * NotSupportedException.
 */
using System;

namespace com.priravo.net
{
    /// <summary>
    /// 只写消息
    /// </summary>
    public abstract class OnlyWriteMessage : AbstratMessage
    {
        public OnlyWriteMessage ()
            : base()
        {
        }

        public override void read(ByteBufferV0 buf)
        {
            throw new NotSupportedException();
        }
    }
}
