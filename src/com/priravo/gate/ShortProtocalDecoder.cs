/*
 * Writes a message as a short protocol code followed by its body and passes the bytes to the
 * previous handler; on read, takes that leading short code and hands the rest of the buffer to
 * decode0 with it.
 */
using com.priravo.net;
namespace com.priravo.gate
{
    /// <summary>
    /// 一般协议-解析消息体
    /// </summary>
    public class ShortProtocalDecoder : ChannelHandleContext
    {
        public ShortProtocalDecoder()
        {
        }

        public override void write(ChannelHandleContext ctx, object data)
        {
            AbstratMessage msg = (AbstratMessage)data;
            if (msg != null)
            {
                // The static buffer is shared by all messages, so it is cleared first and the code
                // lands before the body.
                ByteBufferV0 res = AbstratMessage.byteBuffer;
                res.Clear();

                res.WriteShort(msg.getProtocolCode());
                //返回
                getPre().write(this, msg.write(res));
            }
            else
            {
                getPre().write(this, null);
            }

        }

        public override void read(ChannelHandleContext ctx, ByteBufferV0 inBuff)
        {
            short code = inBuff.ReadShort();
            if (GLog.printNetCode)
                GLog.log("收到消息码：" + code);

            	decode0(ctx,inBuff,code);
        }
    }
}
