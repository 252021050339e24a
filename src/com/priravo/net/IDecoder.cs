namespace com.priravo.net
{
    /// <summary>
    /// Decode returns nothing, so decoded output is not handed back to the caller.
    /// </summary>
    public interface IDecoder
    {
        /**
         * 对byte数组进行解码。
         * @param  bb  需要解码的byte数组
         * @param  ctx 该decoder/encoder所在的管道
         */
        void decode(ChannelHandleContext ctx, ByteBufferV0 bb);
    }
}
