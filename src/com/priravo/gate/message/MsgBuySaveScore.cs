/*
 * Builds the outgoing BUY_SAVE_SCORE request, which carries a single int score.
 */
using com.priravo.net;

namespace com.priravo.gate.message
{
	public class MsgBuySaveScore:OnlyWriteMessage
	{
		int score;
		public MsgBuySaveScore (int score)
		{
			protocalCode=GameProtocolCode.BUY_SAVE_SCORE;
			this.score = score;
		}

		public override byte[] write(ByteBufferV0 buf) {
			buf.WriteInt (score);
			return buf.ToArray();
		}
	}
}
