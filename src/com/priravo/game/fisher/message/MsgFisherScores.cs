using com.priravo.net;
namespace com.priravo.game.fisher.message
{
    /// <summary>
    /// Sent: a step up or down of the own bet. Received: the bet per shot of every seat.
    /// </summary>
    public class MsgFisherScores : AbstratMessage
    {
        public int[] allscores;
        private int step;

        public MsgFisherScores()
        {
            protocalCode = FisherProtecalCode.SCORE;
        }

        public MsgFisherScores(int step)
        {
            protocalCode = FisherProtecalCode.SCORE;
            this.step = step;
        }

        public override void read(ByteBufferV0 buf)
        {
            allscores = readIntArray(buf);
        }

        public override byte[] write(ByteBufferV0 buf)
        {
            buf.WriteInt(step);
            return buf.ToArray();
        }
    }
}
