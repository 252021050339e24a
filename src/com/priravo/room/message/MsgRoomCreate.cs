/*
 * Outgoing room creation request with protocol code 0xd0 (208), and the base class of the Mul
 * variants. Each variant writes its own ints first and then calls this write. The layout is the
 * ID, name, info and password, the round total, the rule array through writeArray, and finally
 * autoInto as one byte, 1 for true and 0 for false. The fields are protected so the subclasses can
 * reach them.
 */
namespace com.priravo.room.message
{
    using com.priravo.net;

    public class MsgRoomCreate : OnlyWriteMessage
    {
        protected int id;
        protected string name;
        protected string info;
        protected string password;
        protected int roundTotal;
        protected int[] gameRule;
        protected bool autoInto;

        public MsgRoomCreate(int id, string name, string info, string password, int roundTotal, int[] gameRule, bool autoInto)
        {
            base.protocalCode = 0xd0;
            this.id = id;
            this.name = name;
            this.info = info;
            this.password = password;
            this.roundTotal = roundTotal;
            this.gameRule = gameRule;
            this.autoInto = autoInto;
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteInt(this.id);
            base.writeString(this.name, buf);
            base.writeString(this.info, buf);
            base.writeString(this.password, buf);
            buf.WriteInt(this.roundTotal);
            base.writeArray(this.gameRule, buf);
            buf.WriteByte(this.autoInto ? ((byte)1) : ((byte)0));
            return buf.ToArray();
        }
    }
}
