/*
 * Two-way bet message 1062. Outbound it carries bet and betStat. Inbound it also begins with the
 * seat index, so the two layouts differ by one leading int.
 */
using com.priravo.net;

namespace com.priravo.game.poker.message
{
    public class MsgPokerBet:AbstratMessage
    {
        private int seatIndex;
        private int bet;

        private int betStat;
        


        public MsgPokerBet()
        {
            this.protocalCode = 1062;
        }
        
        /// <summary>
        /// seatIndex is left at 0 here, and write never sends it.
        /// </summary>
        public MsgPokerBet(int bet,int betStat)
        {
            this.protocalCode = 1062;
            this.bet = bet;
            this.betStat = betStat;
        }
        
        public int getSeatIndex()
        {
            return seatIndex;
        }
        
        public int getBet()
        {
            return bet;
        }

        public int getBetStat()
        {
            return betStat;
        }

        /// <summary>
        /// Expects seatIndex first, unlike write, which starts with bet.
        /// </summary>
        public override void read(ByteBufferV0 inBuf)
        {
            seatIndex = inBuf.ReadInt();
            bet = inBuf.ReadInt();
            betStat = inBuf.ReadInt();
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteInt(bet);
            buf.WriteInt(betStat);
            return buf.ToArray();
        }
    }
}
