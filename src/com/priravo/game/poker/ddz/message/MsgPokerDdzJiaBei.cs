/*
 * Doubling message under code 2030, with different incoming and outgoing shapes. write sends only
 * userID and bei, while read also takes the seat, the doubling state and a per-seat multiple
 * array.
 */
namespace com.priravo.game.poker.ddz.message
{
	using com.priravo.net;

	public class MsgPokerDdzJiaBei : AbstratMessage
	{
		public int userID;
		public int bei;
		private int _seatIndex;
		private int _jiaBeiStat;
		private int[] _playerBeiShu;

		public MsgPokerDdzJiaBei() : base()
		{
			protocalCode = 2030;
		}

		public MsgPokerDdzJiaBei(int bei)
		{
			this.bei = bei;
			protocalCode = 2030;
		}

		public int seatIndex
		{
			get { return _seatIndex; }
		}

		/// <summary>
		/// 加倍状态
		/// </summary>
		public int jiaBeiStat
		{
			get { return _jiaBeiStat; }
		}

		/// <summary>
		/// 每个玩家座位对应的倍数
		/// </summary>
		public int[] playerBeiShu
		{
			get { return _playerBeiShu; }
		}

		public override void read(ByteBufferV0 inBuff)
		{
			// Incoming order: userID, bei, seat and state as ints, then the int array.
			userID = inBuff.ReadInt();
			bei = inBuff.ReadInt();
			_seatIndex = inBuff.ReadInt();
			_jiaBeiStat = inBuff.ReadInt();
			_playerBeiShu = readIntArray(inBuff);
		}

		public override byte[] write(ByteBufferV0 buf)
		{
			buf.WriteInt(userID);
			buf.WriteInt(bei);
			return buf.ToArray();
		}
	}
}
