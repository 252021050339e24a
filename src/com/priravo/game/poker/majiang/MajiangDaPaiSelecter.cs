namespace com.priravo.game.poker.majiang
{
	/// <summary>
	/// Ids given to candidate tiles, past the deck's ids (0-135), as the da-ting checkers use.
	/// </summary>
	public class MajiangDaPaiSelecter
	{
		public const short IGNORE_PRE = 200;
	}
}
