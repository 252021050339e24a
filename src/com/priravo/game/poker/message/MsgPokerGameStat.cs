/*
 * Decodes the game-state message, code 1015, which matches PokerProtocalCode.GAME_STAT, into
 * public fields. The values carry no tags and are read by position, so read must take them in
 * exactly the server's order.
 */
using com.priravo.net;

namespace com.priravo.game.poker.message
{
	/**
	 * 接收纸牌游戏状态
	 */
	public class MsgPokerGameStat : OnlyReadMessage
	{
		public int userID;//发送状态的玩家userid
		public int actionSeatIndex;//游戏状态的操作者
		public double startTimePoint;//开始时间
		public int actionTimeTotal;//动作计时总时间(秒)
		public byte currentStat;//玩家的当前状态
		public int actionIndex;//现操作
		public int roundIndex;//当前的轮数
		public short[] playerPokerNums;//玩家手上牌数
		public int surplusPokerNum;//剩余牌数
		public int autoModeStat;//是否自动状态

		public int[] seatPlayerGameStats;//房间内所有玩家的状态

		public MsgPokerGameStat ()
		{
			protocalCode = 1015;
		}

		override
		public void read(ByteBufferV0 buf)
		{

			userID = buf.ReadInt();//userId
			actionSeatIndex = buf.ReadInt();//gameStatActionIndex
			startTimePoint = buf.ReadDouble();//startTimePoint
			actionTimeTotal = buf.ReadInt();//actionTimeTotal
			// currentStat is one byte, unlike the four-byte ints around it; reading it with
			// another width would shift every later field.
			currentStat = buf.ReadByte();//playerStatCode

			actionIndex = buf.ReadInt();//actionIndex
			roundIndex = buf.ReadInt();//roundIndex

			playerPokerNums = readShortArray(buf);//-playerPokerNums
			surplusPokerNum = buf.ReadInt();
			autoModeStat = buf.ReadInt ();

			seatPlayerGameStats = readIntArray(buf);
		}

	}
}
