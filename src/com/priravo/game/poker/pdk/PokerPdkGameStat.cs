/*
 * Byte codes for the stages of a PDK game, all even values from 0x00 to 0x10 in steps of two.
 */
namespace com.priravo.game.poker.pdk {
		public class PokerPdkGameStat {
		public const byte START = 0x02;
		public const byte UPDATE_POKERS = 0x04;
		public const byte JIAO_FEN = 0x06;
		public const byte JIA_BEI = 0x08;
		public const byte CHU_PAI = 0x0a;
		public const byte JIE_SHUAN = 0x0c;
		public const byte WAIT = 0x0e;
		public const byte END = 0x10;
		public const byte READY = 0x00;
	}
}
