/*
 * Turns incoming PDK packets into message objects and hands them to GamePdk on the main thread.
 * decode chooses the message class by code and reads it from the buffer at once. It then queues a
 * closure that passes the parsed message to the matching GamePdk setter. Codes not listed are
 * ignored.
 */
using com.priravo.game.poker.pdk;
using com.priravo.game.poker.pdk.message;
using com.priravo.game.poker.message;
using com.priravo.net;

namespace com.priravo.game.poker {
		public class PokerPdkHandler : ChannelHandleContext{
		public override void decode(ChannelHandleContext ctx, ByteBufferV0 inBuff, short code) {
			switch (code) {
				case 2010:
					MsgPokerPdkJiaoFen jMsg = new MsgPokerPdkJiaoFen();
					jMsg.read(inBuff);

					LoomRun.QueueOnMainThread(() => {
						GamePdk.instance.setJiaoFen(jMsg);
					});
					break;

				case 2030:
					MsgPokerPdkJiaBei jbMsg = new MsgPokerPdkJiaBei();
					jbMsg.read(inBuff);

					LoomRun.QueueOnMainThread(() => {
						GamePdk.instance.setJiaBei(jbMsg);
					});
					break;

				case PokerProtocalCode.PDK_GAME_STAT:
					MsgPokerPdkGameStat dMsg = new MsgPokerPdkGameStat();
					dMsg.read(inBuff);

					LoomRun.QueueOnMainThread(() => {
						GamePdk.instance.setPdkGameData(dMsg);
					});
					break;
			}
		}
	}
}
