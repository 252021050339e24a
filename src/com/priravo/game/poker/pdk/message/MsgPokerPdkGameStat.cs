/*
 * Read-only server message that carries the state of a PDK hand. It holds the diZhu seat and diZhu
 * money, the multiple, the highest call, the xPoker card and the bottom cards.
 */
using com.priravo.net;

namespace com.priravo.game.poker.pdk.message {
	public class MsgPokerPdkGameStat : OnlyReadMessage {
		//<-------------只读
		private int _diZhuSeatIndex;
		private int _diZhuMoney;
		private int _maxJiaoFen;
		private int _beiShu;
		private short _xPoker;
		/// <summary>
		/// 地主获得的底牌
		/// </summary>
		public short[] bottomPokers;

		public MsgPokerPdkGameStat()
			: base() {
			protocalCode = 2020;
		}

		public int diZhuMoney {
			get {
				return _diZhuMoney;
			}
		}

		public int diZhuSeatIndex {
			get {
				return _diZhuSeatIndex;
			}
		}

		public int beiShu {
			get {
				return _beiShu;
			}
		}

		public short getXPoker {
			get {
				return _xPoker;
			}
		}

		public int maxJiaoFen {
			get {
				return _maxJiaoFen;
			}
		}

		//========================

		public override void read(ByteBufferV0 buf) {
			// Fields must be read in this order: four ints, one short, then a short array. GamePdk
			// treats a negative xPoker as none.
			_diZhuSeatIndex = buf.ReadInt();
			_diZhuMoney = buf.ReadInt();
			_beiShu = buf.ReadInt();
			_maxJiaoFen = buf.ReadInt();
			_xPoker = buf.ReadShort();
			bottomPokers = readShortArray(buf);
		}
	}
}
