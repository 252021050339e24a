/*
 * Incoming share text for a room with protocol code 180. It is a room ID int followed by seven
 * strings, read in declaration order: title, info, web page, app name and three ad strings. The
 * fields are public and nothing here sets them except read.
 */
namespace com.priravo.room.message
{
    using com.priravo.net;

    public class MsgRoomShareInfo : OnlyReadMessage
    {
        public int roomID;
        public string shareTitle;
        public string shareInfo;
        public string shareWebPage;
        public string shareAppName;
        public string shareAD;
        public string shareAD1;
        public string shareAD2;

        public MsgRoomShareInfo()
        {
            base.protocalCode = 180;
        }

        public override void read(ByteBufferV0 buf)
        {
            this.roomID = buf.ReadInt();
            this.shareTitle = base.readString(buf);
            this.shareInfo = base.readString(buf);
            this.shareWebPage = base.readString(buf);
            this.shareAppName = base.readString(buf);
            this.shareAD = base.readString(buf);
            this.shareAD1 = base.readString(buf);
            this.shareAD2 = base.readString(buf);
        }
    }
}
