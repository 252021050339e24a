namespace com.priravo.net.handler
{
    /// <summary>
    /// 处理空闲状态事件，并发送 ping 
    /// </summary>
    public class PingHandler : ChannelHandleContext
    {
        /// <summary>
        /// Declares no overrides of its own.
        /// </summary>
        public PingHandler()
        {
        }

    }
}
