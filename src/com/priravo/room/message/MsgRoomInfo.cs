/*
 * Incoming room description with protocol code 200. read takes the room ID, name and info, the
 * maximum and current player counts, and two int arrays through readIntArray. It then reads a
 * short type, a password flag byte where only 1 means true, and finally the owner ID.
 */
namespace com.priravo.room.message
{
    using com.priravo.net;

    public class MsgRoomInfo : OnlyReadMessage
    {
        public int roomID;
        public string name;
        public string info;
        public int maxPlayerNum;
        public int playerNum;
        public int[] childRooms;
        public int[] rule;
        public short type;
        public bool hasPassword;
        public int ownerID;

        public MsgRoomInfo()
        {
            base.protocalCode = 200;
        }

        public override void read(ByteBufferV0 buf)
        {
            this.roomID = buf.ReadInt();
            this.name = base.readString(buf);
            this.info = base.readString(buf);
            this.maxPlayerNum = buf.ReadInt();
            this.playerNum = buf.ReadInt();
            this.childRooms = base.readIntArray(buf);
            this.rule = base.readIntArray(buf);
            this.type = buf.ReadShort();
            this.hasPassword = buf.ReadByte() == 1;
            this.ownerID = buf.ReadInt();
        }
    }
}
