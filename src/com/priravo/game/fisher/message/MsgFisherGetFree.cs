/*
 * Free-coin request: the constructor stores the amount, and write serialises it as a single int.
 */
using com.priravo.net;
namespace com.priravo.game.fisher.message
{
    /// <summary>
    /// Asks for free trial coins.
    /// </summary>
    public class MsgFisherGetFree : OnlyWriteMessage
    {
        private int amount;

        public MsgFisherGetFree(int amount)
        {
            protocalCode = FisherProtecalCode.FULL_FREE;
            this.amount = amount;
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteInt(amount);
            return buf.ToArray();
        }
    }
}
