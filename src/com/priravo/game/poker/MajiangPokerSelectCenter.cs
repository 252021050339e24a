namespace com.priravo.game.poker
{
	/// <summary>
	/// Priority of the tile highlight that marks the missing suit (缺门).
	/// </summary>
	public class MajiangPokerSelectCenter
	{
		public const int POWER_QUEMEN = 200;
	}
}
