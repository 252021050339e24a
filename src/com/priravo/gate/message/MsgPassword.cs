/*
 * Outgoing message with protocol code 430. write sends the type byte, then the current password,
 * then the new password. The constructor takes its arguments in that same order, even though the
 * fields are declared in a different order.
 */
namespace com.priravo.gate.message
{
    using com.priravo.net;

    public class MsgPassword : OnlyWriteMessage
    {
        /// <summary>
        /// These are the two values for type, marking which password the request is for.
        /// </summary>
        public const byte BANK_PASSWORD = 2;
        public const byte USER_PASSWORD = 1;
        private byte type;
        private string newPassword;
        private string password;

        public MsgPassword(byte type, string password, string newPassword)
        {
            base.protocalCode = 430;
            this.type = type;
            this.password = password;
            this.newPassword = newPassword;
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteByte(this.type);
            base.writeString(this.password, buf);
            base.writeString(this.newPassword, buf);
            return buf.ToArray();
        }
    }
}
