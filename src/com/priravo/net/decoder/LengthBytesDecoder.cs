/*
 * Frames packets as a two-byte unsigned length followed by the body. write prepends the length and
 * passes the bytes to the previous handler; read repeatedly runs _decode, which alternately reads
 * a header into dataLength and, once that many bytes are readable, hands the body to the next
 * handler. dataLength persists between read calls, so a packet split across arrivals completes
 * later, and channelConnecting resets it.
 */
using com.priravo.net;

namespace com.priravo.net.decoder
{
    /// <summary>
    /// 处理粘包 与 断包
    ///
    /// //包格式 长度(short int) + 数据
    /// </summary>
    public class LengthBytesDecoder : ChannelHandleContext
    {
        private ByteBufferV0 rBuf = ByteBufferV0.Allocate(8192);
        private ByteBufferV0 wBuf = ByteBufferV0.Allocate(8192);
        
        /// <summary>
        /// 0 means a header is expected next; a positive value is the body length still awaited.
        /// </summary>
        private int dataLength;

        public LengthBytesDecoder()
        {
        }

        public LengthBytesDecoder(int maxLength) 
        {
            rBuf = ByteBufferV0.Allocate(maxLength);
            wBuf = ByteBufferV0.Allocate(maxLength);
        }

        public override void channelConnecting(ChannelHandleContext ctx)
        {
            base.channelConnecting(ctx);
            dataLength = 0;
        }

        public override void write(ChannelHandleContext ctx, object data)
        {
            if (ctx != null)
            {
                byte[] _data = (byte[])data;
                wBuf.Clear();

                wBuf.WriteUshort((ushort)_data.Length);
                wBuf.WriteBytes(_data);

                byte[] newData = wBuf.ToArray();

                getPre().write(this, newData);
            }
        }

        public override void read(ChannelHandleContext ctx, ByteBufferV0 inBuf)
        {
            // Example: 5 bytes holding length 3 and a 3-byte body take three passes: header read,
            // body dispatched, then false with nothing left.
            while (_decode(ctx, inBuf))
            {
                if(GLog.printNetCode)
                    GLog.log("读取后还有数据：" + inBuf.ReadableBytes());
            }
        }

        private bool _decode(ChannelHandleContext ctx, ByteBufferV0 inBuf)
        {
            if (dataLength == 0 && inBuf.ReadableBytes() >= 2)
            {
                dataLength = inBuf.ReadUshort();

                if (GLog.printNetCode)
                    GLog.log("包长：" + dataLength);

                return true;
            }
            else if (dataLength > 0 && inBuf.ReadableBytes() >= dataLength)
            {
                byte[] _outData=new byte[dataLength];
                inBuf.ReadBytes(_outData, 0, dataLength);

                if (ctx != null)
                {
                    // rBuf is reused for every packet, so the next handler must finish with it
                    // before the next body overwrites it.
                    rBuf.Clear();

                    rBuf.WriteBytes(_outData);
                    getNext().read(this, rBuf);
                }

                dataLength = 0;
                return true;
            }

            return false;
        }
    }
}
