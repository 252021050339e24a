/*
 * Decodes the fly-score message, protocol code 350, into public fields; GameFlyScoreDataCenter
 * stores these messages by id.
 */
using com.priravo.utils;
using com.priravo.net;

namespace com.priravo.game.message
{
    public class MsgGameFlyScore : OnlyReadMessage
    {
        public int id;
        public int userID;
        public int seatIndex;
        public int fromSeatIndex;
        public int score;
        public int stat;
        public string statInfo;
        public long startTime;
        public long endTime;
        public int filters;

        public MsgGameFlyScore()
            :base()
        {
            protocalCode = 350;
        }

        public override void read(ByteBufferV0 buf)
        {
            // Fields are read in the order the sender writes them; moving a line would misalign
            // every field after it.
            id = buf.ReadInt();
            userID = buf.ReadInt();
            seatIndex = buf.ReadInt();
            fromSeatIndex = buf.ReadInt();
            score = buf.ReadInt();
            stat = buf.ReadInt();
            // statInfo is read by the base class's readString, so its layout is whatever that
            // method expects; the two long times and filters follow it.
            statInfo = readString(buf);
            startTime = buf.ReadLong();
            endTime = buf.ReadLong();
            filters = buf.ReadInt();
        }
    }
}
