/*
 * Outgoing message with protocol code 402. Its whole payload is the single int friendID passed to
 * the constructor.
 */
namespace com.priravo.gate.message
{
    using com.priravo.net;

    public class MsgSetFriendID : OnlyWriteMessage
    {
        private int friendID;

        public MsgSetFriendID(int newFriendID)
        {
            base.protocalCode = 402;
            this.friendID = newFriendID;
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteInt(this.friendID);
            return buf.ToArray();
        }
    }
}
