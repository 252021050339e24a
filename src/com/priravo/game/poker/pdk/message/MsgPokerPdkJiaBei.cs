/*
 * Doubling message used in both directions. Outgoing, it writes only userID and bei. Incoming, it
 * also reads the seat, a per-seat bit mask of undecided seats, and each seat's multiple.
 */
using com.priravo.net;

namespace com.priravo.game.poker.pdk.message {
	public class MsgPokerPdkJiaBei : AbstratMessage {
		//<-------------只读
		private int _seatIndex;
		private int _jiaBeiStat;
		private int[] _playerBeiShu;

		//只写
		public int userID;
		public int bei;

		public MsgPokerPdkJiaBei() { }

		public MsgPokerPdkJiaBei(int bei) {
			this.bei = bei;
		}
		public int seatIndex {
			get {
				return _seatIndex;
			}
		}
		public int jiaBeiStat {
			get {
				return _jiaBeiStat;
			}
		}
		public int[] playerBeiShu {
			get {
				return _playerBeiShu;
			}
		}
		public override void read(ByteBufferV0 inBuff) {
			userID = inBuff.ReadInt();
			bei = inBuff.ReadInt();
			_seatIndex = inBuff.ReadInt();
			_jiaBeiStat = inBuff.ReadInt();
			_playerBeiShu = readIntArray(inBuff);
		}

		public override byte[] write(ByteBufferV0 buf) {
			// Written in the same order as the first two ints that read expects.
			buf.WriteInt(userID);
			buf.WriteInt(bei);
			return buf.ToArray();
		}
	}
}
