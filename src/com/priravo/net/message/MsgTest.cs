/*
 * Message with protocol code 3 carrying two ints, userID then testIndex; read takes them in that
 * order and write appends them after whatever the buffer already holds, returning its whole
 * contents.
 */
namespace com.priravo.net.message
{
	public class MsgTest:AbstratMessage
    {
        public int userID;
        public int testIndex;
		
        public MsgTest()
            : base()
        {
        	protocalCode = 3;
        }
        
        public MsgTest(int userID,int testIndex)
            : base()
        {
            this.userID = userID;
            this.testIndex = testIndex;
        	protocalCode = 3;
        }

        public override void read(ByteBufferV0 buf)
        {
            this.userID = buf.ReadInt();
            this.testIndex = buf.ReadInt();
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteInt(userID);
            buf.WriteInt(testIndex);
            return buf.ToArray();
        }
    }
}
