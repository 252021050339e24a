/*
 * Frames packets as a four-byte unsigned length followed by the body, rejecting lengths above the
 * maxLength given to the constructor, which also sizes both buffers. write prepends the length for
 * the previous handler; read loops _decode, which alternates between reading a header into
 * dataLength and, once enough bytes are readable, handing the body to the next handler.
 * channelConnecting clears dataLength so a new connection starts at a header.
 */
using System;
using com.priravo.net;

namespace com.priravo.net.decoder
{
	/// <summary>
    /// 处理粘包 与 断包
    ///
    /// //包格式 长度(uint) + 数据
    /// </summary>
    public class LongLengthBytesDecoder : ChannelHandleContext
    {
        private ByteBufferV0 rBuf;
        private ByteBufferV0 wBuf;
        
        /// <summary>
        /// Zero while waiting for a header, otherwise the body length still awaited across read
        /// calls.
        /// </summary>
        private int dataLength;

        private int maxLength;

        public LongLengthBytesDecoder(int maxLength) 
        {
            this.maxLength = maxLength;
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

                wBuf.WriteUint((uint)_data.Length);
                wBuf.WriteBytes(_data);

                byte[] newData = wBuf.ToArray();

                getPre().write(this, newData);
            }
        }

        public override void read(ChannelHandleContext ctx, ByteBufferV0 inBuf)
        {
            while (_decode(ctx, inBuf))
            {
                if(GLog.printNetCode)
                    GLog.log("读取后还有数据：" + inBuf.ReadableBytes());
            }
        }

        private bool _decode(ChannelHandleContext ctx, ByteBufferV0 inBuf)
        {
            if (dataLength == 0 && inBuf.ReadableBytes() >= 4)
            {
                uint rawLength = inBuf.ReadUint();
                // Example: with maxLength 8192, a header of 10000 throws; the four header bytes
                // are already consumed and dataLength stays 0.
                if (rawLength > (uint)maxLength)
                {
                    dataLength = 0;
                    throw new Exception("包长超出上限：" + rawLength);
                }
                dataLength = (int)rawLength;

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
                    rBuf.Clear();

                    // rBuf is reused for every packet and cleared first, so the next handler must
                    // be done with it before the next body arrives.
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
