/*
 * Read-only message 1052: three ints (pkResult, seatIndex, toPKSeatIndex) followed by a double,
 * endTimePoint.
 */
using com.priravo.net;
using com.priravo.game.poker.core;

namespace com.priravo.game.poker.message
{
    public class MsgPKResult:OnlyReadMessage
    {
        public int pkResult;
        public int seatIndex;
        public int toPKSeatIndex;

        public double endTimePoint;


        public MsgPKResult()
        {
            protocalCode = 1052;
        }

        public override void read(ByteBufferV0 inBuf)
        {
            pkResult = inBuf.ReadInt();
            seatIndex = inBuf.ReadInt();
            toPKSeatIndex = inBuf.ReadInt();
            // The double is read last, after the three ints.
            endTimePoint = inBuf.ReadDouble();
        }
    }
}
