/*
 * Bid message under code 2010 with the same shape both ways: userID then fen, as two ints in that
 * order for both read and write.
 */
namespace com.priravo.game.poker.ddz.message
{
	using com.priravo.net;

	public class MsgPokerDdzJiaoFen : AbstratMessage
	{
		public int userID;
		public int fen;

		public MsgPokerDdzJiaoFen() : base()
		{
			protocalCode = 2010;
		}

		public MsgPokerDdzJiaoFen(int fen)
		{
			this.fen = fen;
			protocalCode = 2010;
		}

		public override void read(ByteBufferV0 inBuff)
		{
			userID = inBuff.ReadInt();
			fen = inBuff.ReadInt();
		}

		public override byte[] write(ByteBufferV0 buf)
		{
			buf.WriteInt(userID);
			buf.WriteInt(fen);
			return buf.ToArray();
		}
	}
}
