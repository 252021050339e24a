/*
 * Process-wide hub that relays connection-state changes to subscribers. dispatchNetStatChangeEvent
 * passes the channel node and an int state to onNetStatChange, and dispatchWebStatChangeEvent
 * passes an int state to onWebStatChange.
 */
namespace com.priravo.net
{
    public class NetEventCenter
    {
        /// <summary>
        /// The constructor is public, but only handlers attached to the shared instance receive
        /// events dispatched through it.
        /// </summary>
        public NetEventCenter() { }
        public static readonly NetEventCenter instance = new NetEventCenter();
        public event NetStatChangeHandler onNetStatChange;

        public event WebStatChangeHandler onWebStatChange;


        public void dispatchNetStatChangeEvent(ChannelHandleContext ctx, int stat)
        {
            // With no subscribers, the dispatch does nothing.
            if (onNetStatChange != null)
            {
                onNetStatChange(ctx, stat);
            }
        }
        public void dispatchWebStatChangeEvent(int stat)
        {
            if (onWebStatChange != null)
            {
                onWebStatChange(stat);
            }
        }
        public delegate void NetStatChangeHandler(ChannelHandleContext ctx, int stat);
        public delegate void WebStatChangeHandler(int stat);
    }
}
