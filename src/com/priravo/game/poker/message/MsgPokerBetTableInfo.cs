/*
 * Read-only table bet state, message 1060: five ints followed by the seatBets array, read in that
 * order.
 */
using com.priravo.net;

namespace com.priravo.game.poker.message
{
    public class MsgPokerBetTableInfo:OnlyReadMessage
    {
        public int roomID;
        public int antes;
        public int maxBet;
        public int currentAntes;
        public int currentBets;

        public int[] seatBets;

        public MsgPokerBetTableInfo()
        {
            this.protocalCode = 1060;
        }

        public override void read(ByteBufferV0 buf)
        {
            roomID = buf.ReadInt();
            antes = buf.ReadInt();
            maxBet = buf.ReadInt();
            currentAntes = buf.ReadInt();
            currentBets = buf.ReadInt();
            seatBets = readIntArray(buf);
        }
    }
}
