/*
 * Decodes message 1006: a short gameType flag, then the dealt cards as a short array, in that
 * order.
 */
using com.priravo.net;

namespace com.priravo.game.poker.message
{
	/**
	 * 发X张牌
	 */
	public class MsgXPokers :OnlyReadMessage
	{

		public short gameType;//0:表示是发把牌给自己，1:表示给所有人发把牌了
		public short[] xPokers;

		public MsgXPokers ()
		{
			protocalCode = 1006;
		}

		override
		public void read (ByteBufferV0 inBuf)
		{
			this.gameType = inBuf.ReadShort ();// gameType
			this.xPokers = readShortArray (inBuf);// xPokers
		}
	}
}
