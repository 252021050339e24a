/*
 * Turns incoming Dou Dizhu packets into message objects and passes them to the game. decode picks
 * the message class by protocol code and reads it from the buffer right away. It then queues the
 * matching GameDdz setter, so game state is only updated on the main thread.
 */
namespace com.priravo.game.poker
{
	using com.priravo.utils;
	using UnityEngine;
	using com.priravo.game.poker.ddz.message;
	using com.priravo.net;
	using com.priravo.game.poker.ddz;
	using com.priravo.game.poker.message;

	public class PokerDdzHandler : ChannelHandleContext
	{
		public PokerDdzHandler() : base() { }

		public override void decode(ChannelHandleContext ctx, ByteBufferV0 inBuff, short code)
		{
			// Codes other than these three are ignored, and their bytes are left unread.
			switch (code)
			{
				case PokerProtocalCode.DDZ_JIAO_FEN://叫分
					MsgPokerDdzJiaoFen msg = new MsgPokerDdzJiaoFen();
					msg.read(inBuff);
					LoomRun.QueueOnMainThread(() => { GameDdz.instance.setJiaoFen(msg); });
					break;
				case PokerProtocalCode.DDZ_JIA_BEI://加倍
					{
						MsgPokerDdzJiaBei jbMsg = new MsgPokerDdzJiaBei();
						jbMsg.read(inBuff);
						LoomRun.QueueOnMainThread(() => { GameDdz.instance.setJiaBei(jbMsg); });
					}
					break;
				case PokerProtocalCode.DDZ_GAME_STAT://游戏状态
					{
						MsgPokerDdzGameStat dMsg = new MsgPokerDdzGameStat();
						dMsg.read(inBuff);
						LoomRun.QueueOnMainThread(() => { GameDdz.instance.setDdzGameData(dMsg); });
					}
					break;
			}
		}
	}
}
