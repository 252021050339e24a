/*
 * Reads a round's settlement for a whole table, message 1048. Four ints come first, then four
 * arrays in a fixed order.
 */
using com.priravo.net;

namespace com.priravo.game.poker.message
{
    public class MsgGameAccountMul:OnlyReadMessage
    {
        public int roomID;
        public int round;
        public int gameResult;
        /// <summary>
        /// -1 until read runs, after which the stream's value replaces it.
        /// </summary>
        public int winnerSeatIndex=-1;

        public int[] userIDs;
        public short[] gameResults;
        public int[] scores;
        public int[] stats;
        public MsgGameAccountMul()
        {
            this.protocalCode = 1048;
        }

        public override void read(ByteBufferV0 inBuf)
        {
            roomID = inBuf.ReadInt();
            round = inBuf.ReadInt();
            gameResult = inBuf.ReadInt();

            winnerSeatIndex = inBuf.ReadInt();
            // Arrays are read through the base helpers in this order. gameResults is short-typed
            // while the other three are int.
            userIDs = readIntArray(inBuf);
            gameResults = readShortArray(inBuf);
            scores = readIntArray(inBuf);
            stats = readIntArray(inBuf);
        }
    }
}
