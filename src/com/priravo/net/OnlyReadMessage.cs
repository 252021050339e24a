/*
 * Base for messages that are only decoded: subclasses supply read, and write always throws
 * NotSupportedException.
 */
using System;

namespace com.priravo.net
{
    /// <summary>
    /// 只读消息
    /// </summary>
    public abstract class OnlyReadMessage : AbstratMessage
    {
        public OnlyReadMessage()
            : base()
        {
        }


        public override byte[] write(ByteBufferV0 buf)
        {
            throw new NotSupportedException();
        }
    }
}
