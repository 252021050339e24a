/*
 * Incoming table game state with protocol code 0xce (206). It is read as a room ID int, a state
 * byte, an end time double, then five ints. The values are exposed only through getters. GameTable
 * keeps the whole message through setTableGameStat and hands it out again through
 * getTableGameStat.
 */
namespace com.priravo.room.message
{
    using com.priravo.net;

    public class MsgGameTableStat : OnlyReadMessage
    {
        private int roomID;
        private byte gameStat;
        private double endTimePoint;
        private int round;
        private int roundTotal;
        private int gameRoundTotal;
        private int gameRoundNum;
        private int uiStats;

        public MsgGameTableStat()
        {
            base.protocalCode = 0xce;
        }

        public int getRoomID()
        {
            return this.roomID;
        }

        public byte getGameStat()
        {
            return this.gameStat;
        }

        public double getEndTimePoint()
        {
            return this.endTimePoint;
        }

        public int getRound()
        {
            return this.round;
        }

        public int getRoundTotal()
        {
            return this.roundTotal;
        }

        /// <summary>
        /// Named getGameRound, but it returns gameRoundNum, the value read before gameRoundTotal.
        /// </summary>
        public int getGameRound()
        {
            return this.gameRoundNum;
        }

        public int getGameRoundTotal()
        {
            return this.gameRoundTotal;
        }

        public int getUIStats()
        {
            return this.uiStats;
        }

        public override void read(ByteBufferV0 inBuff)
        {
            this.roomID = inBuff.ReadInt();
            this.gameStat = inBuff.ReadByte();
            this.endTimePoint = inBuff.ReadDouble();
            this.round = inBuff.ReadInt();
            this.roundTotal = inBuff.ReadInt();
            // On the wire gameRoundNum comes before gameRoundTotal, the reverse of the field
            // declarations. Swapping these two reads would swap what getGameRound and
            // getGameRoundTotal return.
            this.gameRoundNum = inBuff.ReadInt();
            this.gameRoundTotal = inBuff.ReadInt();
            this.uiStats = inBuff.ReadInt();
        }
    }
}
