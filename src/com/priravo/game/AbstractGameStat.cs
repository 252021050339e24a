/*
 * Byte codes for a game's ready, started and ended states.
 */
namespace com.priravo.game
{
	public class AbstractGameStat
	{
		public const byte READY = 0;
		public const byte START = 2;
		public const byte END = 16;
	}
}
