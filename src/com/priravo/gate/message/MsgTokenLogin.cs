/*
 * Token login message with protocol code 8, used in both directions. write sends the token string
 * and then the mode byte. read takes back one int into resultStat, and RESULT_FAIL and
 * RESULT_ERROR name two of its values.
 */
namespace com.priravo.gate.message
{
    using com.priravo.net;

    public class MsgTokenLogin : AbstratMessage
    {
        public const int RESULT_ERROR = 2;
        public const int RESULT_FAIL = 1;
        public string token;
        public byte logineMode;
        public int resultStat;

        /// <summary>
        /// This parameterless form is for reading a reply; the other constructor sets the fields
        /// that write needs.
        /// </summary>
        public MsgTokenLogin()
        {
            base.protocalCode = 8;
        }

        public MsgTokenLogin(string token, byte logineMode)
        {
            this.token = token;
            this.logineMode = logineMode;
            base.protocalCode = 8;
        }

        public override void read(ByteBufferV0 buf)
        {
            this.resultStat = buf.ReadInt();
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            // Holds the buffer's monitor while both fields are written and copied out, so other
            // code locking the same buffer cannot interleave with this write.
            lock (buf)
            {
                base.writeString(this.token, buf);
                buf.WriteByte(this.logineMode);
                return buf.ToArray();
            }
        }
    }
}
