/*
 * Decodes message 1010 in this wire order: a short array of card codes, then seat, tag and total
 * as ints. setPokers lets a caller replace the stored array.
 */
using com.priravo.net;

namespace com.priravo.game.poker.message
{
	/**
	 * 更新牌
	 */
	public class MsgPokerUpdatePokers : OnlyReadMessage
	{
		private short[] pokers;
		public int seatIndex;
		public int tag;
		public int pokersTotal;
		
		public MsgPokerUpdatePokers ()
		{
			protocalCode = 1010;
		}
		
		public short[] getPokers ()
		{
			return pokers;
		}
		
		public void setPokers (short[] pokers)
		{
			this.pokers = pokers;
		}
		
		override
		public void read (ByteBufferV0 buf)
		{
			pokers = readShortArray (buf);
			seatIndex = buf.ReadInt ();
			tag = buf.ReadInt ();
			pokersTotal = buf.ReadInt ();
		}

	}
}
