/*
 * Read-only message for protocol code 70 that carries one room type, read from the buffer as a
 * short.
 */
using com.priravo.net;


namespace com.priravo.game.message
{
	public class MsgGameSwitch : OnlyReadMessage
	{
		private short roomType;
		
		public MsgGameSwitch() 
		{
			protocalCode = 70;
		}
		
		public short getRoomType()
		{
			return roomType;
		}

		
		public override void read(ByteBufferV0 buf)
		{
			roomType = buf.ReadShort();
		}
	}
}
