/*
 * Byte codes for the phases of a game, numbered with gaps (1 to 5, then 10, 12, 14 and 16), and a
 * lookup from each code to its display text.
 */
using UnityEngine;


namespace com.priravo.game.poker
{
	public class PokerGameStat
	{
		//游戏状态
		//准备
		public const byte READY = 1;
		//开始
		public const byte START = 2;
		//下态（扑克）
		public const byte BET = 3;
		//进行中
		public const byte PLAYING = 4;
		//发牌
		public const byte FAPAI = 5;
		//出牌
		public const byte CHU_PAI = 10;
		//结算阶段
		public const byte JIE_SHUAN = 12;
		//出牌等待
		public const byte WAIT = 14;
		//结束
		public const byte END = 16;
		
		/// <summary>
		/// Any code without a case, such as 100 for PK, gives an empty string;
		/// PokerBetGameRoundStat checks PK before falling back to this method.
		/// </summary>
		public static string getGameStatName (byte stat)
		{
			switch (stat) {
			case READY:
				return GlobalLgConfig.P_READY;
			case START:
				return GlobalLgConfig.P_START;
			case PLAYING:
				return GlobalLgConfig.P_PLAYING;
			case BET:
				return GlobalLgConfig.P_BET;
			case FAPAI:
				return GlobalLgConfig.P_FAPAI;
			case CHU_PAI:
				return GlobalLgConfig.P_CHUPAI;
			case JIE_SHUAN:
				return GlobalLgConfig.P_ACCOUNT;
			case PokerGameStat.WAIT:
				return GlobalLgConfig.P_WAIT;
			case END:
				return GlobalLgConfig.P_END;
			}
			return string.Empty;
		}
	}

}
