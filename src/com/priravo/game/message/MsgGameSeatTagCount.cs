/*
 * Read-only message for protocol code 610 that carries a seat index, a tag and a count, read from
 * the buffer as three ints in that order.
 */
using com.priravo.net;


namespace com.priravo.game.message
{
	public class MsgGameSeatTagCount : OnlyReadMessage
	{
		private int seatIndex;
		
		private int tag;
		
		private int count;
		
		public MsgGameSeatTagCount() 
		{
			protocalCode = 610;
		}
		
		public int getSeatIndex() 
		{
			return seatIndex;
		}
		
		public int getTag() 
		{
			return tag;
		}
		
		public int getCount() 
		{
			return count;
		}
		
		public override void read(ByteBufferV0 buf)
		{
			seatIndex = buf.ReadInt();
			tag = buf.ReadInt();
			count = buf.ReadInt();
		}
	}
}
