/*
 * Reads one player's settlement: a result byte followed by a four-byte score.
 */
using com.priravo.net;

namespace com.priravo.game.poker.message
{
    /// <summary>
    /// Read-only message 1050. MsgGameAccountMul carries 1048.
    /// </summary>
    public class MsgGameAccount:OnlyReadMessage
    {
        public byte gameReslut;
        public int score;

        public MsgGameAccount()
        {
            this.protocalCode = 1050;
        }

        public override void read(ByteBufferV0 inBuf)
        {
            // Fields are read in stream order, so byte before int cannot be swapped.
            gameReslut = inBuf.ReadByte();
            score = inBuf.ReadInt();
        }
    }
}
