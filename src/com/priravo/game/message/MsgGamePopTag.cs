/*
 * Decodes a pop-tag message, protocol code 236, keeping its values private behind read-only
 * getters.
 */
using com.priravo.utils;
using com.priravo.net;

namespace com.priravo.game.message
{
    public class MsgGamePopTag : OnlyReadMessage
    {
        private int seatIndex;
        private int ui;
        private int userID;
        private int time;
        private byte type;
        public MsgGamePopTag() : base()
        {
            this.protocalCode = 236;
        }
        public int getSeatIndex()
        {
            return this.seatIndex;
        }
        public int getUI()
        {
            return this.ui;
        }
        public int getTime()
        {
            return this.time;
        }
        public int getUserID()
        {
            return this.userID;
        }
        public byte getType()
        {
            return this.type;
        }
        public override void read(ByteBufferV0 buf)
        {
            // userID comes first on the wire, before seatIndex, unlike the field order above; type
            // is a single byte read last.
            this.userID = buf.ReadInt();
            this.seatIndex = buf.ReadInt();
            this.ui = buf.ReadInt();
            this.time = buf.ReadInt();
            this.type = buf.ReadByte();
        }
    }
}
