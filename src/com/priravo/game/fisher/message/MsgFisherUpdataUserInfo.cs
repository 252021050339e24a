/*
 * Outgoing profile change. write serialises the nickname through writeString, then sex as one byte
 * and head as an int. The receiver must read them in that same order.
 */
using com.priravo.net;
namespace com.priravo.game.fisher.message
{
    /// <summary>
    /// Changes the own nickname, sex and head icon.
    /// </summary>
    public class MsgFisherUpdataUserInfo : OnlyWriteMessage
    {
        private string nickName;
        private byte sex;
        private int head;

        public MsgFisherUpdataUserInfo(string nickName, byte sex, int head)
        {
            protocalCode = FisherProtecalCode.UPDATA_USERINFO;
            this.nickName = nickName;
            this.sex = sex;
            this.head = head;
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            writeString(nickName, buf);
            buf.WriteByte(sex);
            buf.WriteInt(head);
            return buf.ToArray();
        }
    }
}
