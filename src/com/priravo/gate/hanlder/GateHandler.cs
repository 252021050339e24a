/*
 * Reacts to connection idle events. An IdleStatEvent with stat 2 writes a ping on the channel,
 * stat 1 closes the channel, and other stats do nothing here. Every event, idle or not, is then
 * passed on to the base handler.
 */
using com.priravo.gate.message;
using com.priravo.net;
using com.priravo.net.handler;
using com.priravo.net.message;
using com.priravo.game;

namespace com.priravo.gate.hanlder
{
	public class GateHandler : ChannelHandleContext
	{
		public GateHandler ()
		{
		}

		public override void onEvent (ChannelHandleContext ctx, AbstractChannelEvent ce)
		{
			if (ce is IdleStatEvent) {
				IdleStatEvent ise = ce as IdleStatEvent;
				switch (ise.getStat()) {
				case 2:
					getChannel().write(new MsgPing());
					break;
				case 1:
					GLog.log("//断线了。长时间没有消息过来时，说明断线了。");
					getChannel().close(this);
					break;
				}
			}
			base.onEvent (ctx, ce);

		}


	}
}
