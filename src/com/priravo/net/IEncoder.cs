namespace com.priravo.net
{
    /// <summary>
    /// Takes an untyped object; each implementation decides which data types it can encode.
    /// </summary>
    public interface IEncoder
    {
        /**
         * 对数据data进行编码。
         * @param  ctx     该decoder/encoder所在的管道
         * @param  data    需要编码的对象
         * @return 编码后的byte数组
         */
        byte[] encode(ChannelHandleContext ctx, object data);
    }
}
