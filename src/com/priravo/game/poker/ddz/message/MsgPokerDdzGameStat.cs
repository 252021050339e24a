/*
 * Read-only message under protocol code 2020, holding landlord seat and money, multiple, highest
 * bid, the X card and the bottom cards. All are set only by read.
 */
namespace com.priravo.game.poker.ddz.message
{
	using com.priravo.net;

	/// <summary>
	/// 斗地主游戏状态消息
	/// </summary>
	public class MsgPokerDdzGameStat : OnlyReadMessage
	{
		private int _diZhuSeatIndex;
		private int _diZhuMoney;
		private int _maxJiaoFen;
		private int _beiShu;
		private short _xPoker;
		public short[] bottomPokers;

		public MsgPokerDdzGameStat() : base()
		{
			protocalCode = 2020;
		}

		public int diZhuMoney
		{
			get { return _diZhuMoney; }
		}

		/// <summary>
		/// 地主座位
		/// </summary>
		public int diZhuSeatIndex
		{
			get { return _diZhuSeatIndex; }
		}

		/// <summary>
		/// 倍数
		/// </summary>
		public int beiShu
		{
			get { return _beiShu; }
		}

		/// <summary>
		/// X牌
		/// </summary>
		public short getXPoker
		{
			get { return _xPoker; }
		}

		/// <summary>
		/// 最大叫分
		/// </summary>
		public int maxJiaoFen
		{
			get { return _maxJiaoFen; }
		}

		public override void read(ByteBufferV0 buf)
		{
			// Wire order is four ints (seat, money, multiple, highest bid), then a short X card
			// and a short array. beiShu is read before maxJiaoFen even though it is declared after
			// it.
			_diZhuSeatIndex = buf.ReadInt();
			_diZhuMoney = buf.ReadInt();
			_beiShu = buf.ReadInt();
			_maxJiaoFen = buf.ReadInt();
			_xPoker = buf.ReadShort();
			bottomPokers = readShortArray(buf);
		}
	}
}
