/*
 * Turns the socket's connection callbacks into numeric states on ChatNetEventCenter: 1 connecting,
 * 2 active, 3 inactive and 4 connect timeout. Each dispatch is queued on the main thread, so
 * ChatServerManager.onNetStat runs there.
 */
using com.priravo.net;

public class ChatNetStatHandler : ChannelHandleContext {

    public override void channelConnecting(ChannelHandleContext ctx) {
		LoomRun.QueueOnMainThread(()=>{
			ChatNetEventCenter.instance.dispatchNetStatChangeEvent(ctx, 1);
		});
	}

	public override void channelActive(ChannelHandleContext ctx)
	{
		base.channelActive(ctx);
		GLog.log("连接成功！发送登录消息(临时)");
		LoomRun.QueueOnMainThread(()=>{
			ChatNetEventCenter.instance.dispatchNetStatChangeEvent(ctx,2);
		});
	}

	public override void channelInactive(ChannelHandleContext ctx)
	{
		base.channelInactive(ctx);
		GLog.log("连接中断！");
		LoomRun.QueueOnMainThread(()=>{
			ChatNetEventCenter.instance.dispatchNetStatChangeEvent(ctx,3);
		});
	}
	public override void channelConnectTimeOut(ChannelHandleContext ctx){
		base.channelConnectTimeOut(ctx);
		GLog.log("连接超时！");
		LoomRun.QueueOnMainThread(()=>{
			ChatNetEventCenter.instance.dispatchNetStatChangeEvent(ctx,4);
		});
	}
}
