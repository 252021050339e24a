/*
 * Incoming login record: read takes a single int from the buffer, the count of continuous login
 * days.
 */
namespace com.priravo.gate.user.message
{
    using com.priravo.net;

    /// <summary>
    /// Incoming protocol 440 with the user's login record.
    /// </summary>
    public class MsgLoginInfo : OnlyReadMessage
    {
        public int continuousLoginDays;

        public MsgLoginInfo()
        {
            base.protocalCode = GameProtocolCode.USER_LOGIN_INFO;
        }

        public override void read(ByteBufferV0 buf)
        {
            this.continuousLoginDays = buf.ReadInt();
        }
    }
}
