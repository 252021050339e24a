namespace com.priravo.game.poker
{
	/// <summary>
	/// Game-stat tags the majiang table sends for its actions; they mirror MajiangGamePlayerStat.
	/// The three *_AFTER_* tags only have to stay clear of the player-stat bits.
	/// </summary>
	public class MajiangConsts
	{
		public const int GAME_STAT_INIT_WAIT = 0x100;
		public const int GAME_STAT_CHI = 0x400;
		public const int GAME_STAT_PENG = 0x800;
		public const int GAME_STAT_GANG = 0x1000;
		public const int GAME_STAT_HU = 0x4000;
		public const int GAME_STAT_CHI_AFTER_HU = 0x200000;
		public const int GAME_STAT_GANG_AFTER_CHI = 0x400000;
		public const int GAME_STAT_PENG_AFTER_CHI = 0x800000;
	}
}
