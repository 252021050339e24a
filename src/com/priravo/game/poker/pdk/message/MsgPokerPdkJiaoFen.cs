/*
 * Call-score message that reads and writes the same two ints, userID then fen. The fen-only
 * constructor leaves userID at 0 unless it is assigned.
 */
using com.priravo.net;

namespace com.priravo.game.poker.pdk.message {
	public class MsgPokerPdkJiaoFen : AbstratMessage {
		public int userID;
		public int fen;


		public MsgPokerPdkJiaoFen() { }
		public MsgPokerPdkJiaoFen(int fen) {
			this.fen = fen;
		}

		public override void read(ByteBufferV0 inBuff) {
			userID = inBuff.ReadInt();
			fen = inBuff.ReadInt();
		}

		

		public override byte[] write(ByteBufferV0 buf) {
			buf.WriteInt(userID);
			buf.WriteInt(fen);
			return buf.ToArray();
		}
	}
}
