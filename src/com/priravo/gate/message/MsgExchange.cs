/*
 * Outgoing-only message with protocol code 410. write sends the int money first and then the
 * accounts string, using the base class's string encoding.
 */
namespace com.priravo.gate.message
{
    using com.priravo.net;

    public class MsgExchange : OnlyWriteMessage
    {
        private int money;
        private string accounts;

        public MsgExchange(int money, string accounts)
        {
            base.protocalCode = 410;
            this.money = money;
            this.accounts = accounts;
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteInt(this.money);
            base.writeString(this.accounts, buf);
            return buf.ToArray();
        }
    }
}
