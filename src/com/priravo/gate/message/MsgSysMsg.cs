/*
 * Incoming message with protocol code 150 describing one system message. read follows the wire
 * order, not the declaration order: id, toID and sendID as longs, the type int, the info and title
 * strings, two flag bytes, the date string, then the order int.
 */
namespace com.priravo.gate.message
{
    using com.priravo.net;

    public class MsgSysMsg : OnlyReadMessage
    {
        public long id;
        /// <summary>
        /// info and title start as empty strings rather than null, so they can be used before read
        /// runs.
        /// </summary>
        public string info = string.Empty;
        public string title = string.Empty;
        public long toID;
        public long sendID;
        public int type;
        public bool delAble;
        public bool isReaded;
        public string date;
        public int order;

        public MsgSysMsg()
        {
            base.protocalCode = 150;
        }

        public override void read(ByteBufferV0 buf)
        {
            this.id = buf.ReadLong();
            this.toID = buf.ReadLong();
            this.sendID = buf.ReadLong();
            this.type = buf.ReadInt();
            this.info = base.readString(buf);
            this.title = base.readString(buf);
            // Only a byte value of 1 counts as true; every other value gives false.
            this.delAble = buf.ReadByte() == 1;
            this.isReaded = buf.ReadByte() == 1;
            this.date = base.readString(buf);
            this.order = buf.ReadInt();
        }
    }
}
