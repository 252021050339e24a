/*
 * Turns channel lifecycle callbacks into NetStat codes and dispatches them through NetEventCenter,
 * queued with LoomRun so the dispatch runs on the main thread instead of the network callback's
 * thread. Active, inactive and timeout call the base handler before logging and dispatching.
 */
using com.priravo.net;

namespace com.priravo.net
{
    /// <summary>
    /// 网络状态
    /// </summary>
    public class NetStatHandler : ChannelHandleContext
    {
        public NetStatHandler()
        {
        }

        public override void channelConnecting(ChannelHandleContext ctx)
        {
            // Unlike the other callbacks, connecting skips the base call and only dispatches
            // CONNECTING.
            LoomRun.QueueOnMainThread(() => NetEventCenter.instance.dispatchNetStatChangeEvent(ctx, NetStat.CONNECTING));
        }

        public override void channelActive(ChannelHandleContext ctx)
        {
            base.channelActive(ctx);

            GLog.log("连接成功！发送登录消息(临时)");

            LoomRun.QueueOnMainThread(() => NetEventCenter.instance.dispatchNetStatChangeEvent(ctx, NetStat.CONNECTED));
        }

        public override void channelInactive(ChannelHandleContext ctx)
        {
            base.channelInactive(ctx);

            GLog.log("连接中断！");

            LoomRun.QueueOnMainThread(() => NetEventCenter.instance.dispatchNetStatChangeEvent(ctx, NetStat.CLOSED));
        }

        public override void channelConnectTimeOut(ChannelHandleContext ctx)
        {
            base.channelConnectTimeOut(ctx);

            GLog.log("连接超时！");

            LoomRun.QueueOnMainThread(() => NetEventCenter.instance.dispatchNetStatChangeEvent(ctx, NetStat.TIME_OUT));

        }
    }
}
